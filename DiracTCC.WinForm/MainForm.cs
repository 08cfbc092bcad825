/*
 * Main window that loads a Dirac encoder XML report and shows details for the frame chosen in
 * numQuadro. It shows that frame's sub-block map and sub-block costs, plus the motion-vector
 * costs, lengths and histogram for the chosen reference. Opening a report comes first: it sets
 * analyser and videoInfo and enables the video buttons, and the later views read those fields. The
 * video tab converts an original YUV, and an instrumented YUV made from a Dirac stream, into BMP
 * frames in the background. It records each path once that video's frames exist and shows the
 * current frame of each; when both paths are set, the two videos can be compared by SAD.
 */
using DiracTCC.Business;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DiracTCC.WinForm
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The helper programs used by the converter and the generator are looked up in a
        /// HelperApps folder beside the executable.
        /// </summary>
        private static readonly string helperAppsPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "HelperApps");

        /// <summary>
        /// Null until a report is opened. The video buttons start disabled and numQuadro's maximum
        /// starts at 0, so the handlers that use this field run only after a report is loaded.
        /// </summary>
        private XmlAnalyser analyser;
        private VideoInfo videoInfo;
        private FrameInfo frameInfo;
        /// <summary>
        /// Set only after the conversion of that video has finished, so a non-null path means its
        /// BMP frames exist.
        /// </summary>
        private string yuvPath;
        private string instrumentedPath;

        public MainForm()
        {
            InitializeComponent();
        }

        private static string EscolherArquivo(string filtro)
        {
            using (var dialog = new OpenFileDialog() { Filter = filtro })
            {
                // Returns null when the dialog is cancelled, and callers then do nothing.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private void btnAbrirRelatorio_Click(object sender, EventArgs e)
        {
            var path = EscolherArquivo("Relatório XML (*.xml)|*.xml");
            if (path == null)
            {
                return;
            }
            analyser = new XmlAnalyser(path);
            videoInfo = analyser.GetVideoInfo();

            lblTamanho.Text = string.Format("Tamanho: {0} x {1}", videoInfo.VideoSize[0], videoInfo.VideoSize[1]);
            lblChroma.Text = "Chroma: " + videoInfo.Chroma;
            lblTaxaQuadros.Text = string.Format("Taxa de quadros: {0}/{1}", videoInfo.FrameRate[0], videoInfo.FrameRate[1]);
            lblAspectoPixel.Text = string.Format("Aspecto do pixel: {0}:{1}", videoInfo.PixelAspectRatio[0], videoInfo.PixelAspectRatio[1]);
            lblCodificacao.Text = "Codificação: " + videoInfo.CodingInfo;
            lblNumeroQuadros.Text = "Número de quadros: " + videoInfo.NumberOfFrames;
            lblNumL1.Text = "Número de L1: " + videoInfo.NumL1;
            lblSeparacaoL1.Text = "Separação de L1: " + videoInfo.L1Sep;
            lblQF.Text = "QF: " + videoInfo.QF;

            btnAbrirYuv.Enabled = btnGerarInstrumentacao.Enabled = true;
            // For 3 frames the selector runs from 0 to 2, and an empty report still gets 0.
            // Lowering the maximum below the current value clamps the value and raises
            // ValueChanged, which is why analyser is replaced first.
            numQuadro.Maximum = Math.Max(videoInfo.NumberOfFrames - 1, 0);
            numQuadro.Value = 0;
            // If the value was already 0, setting it raises no ValueChanged, so the frame is shown
            // explicitly here.
            MostrarQuadro();
        }

        private void numQuadro_ValueChanged(object sender, EventArgs e)
        {
            MostrarQuadro();
        }

        private void MostrarQuadro()
        {
            int n = (int)numQuadro.Value;
            // frameInfo is kept for MostrarVetores and must be set before that method runs.
            frameInfo = analyser.GetFrameInfo(n);
            lblTipoImagem.Text = "Tipo de imagem: " + frameInfo.PictureType;
            lblReferencias.Text = "Referências: " + frameInfo.References;
            lblSeparacaoBlocos.Text = "Separação de blocos: " + frameInfo.BlockSeparation;
            lblTamanhoMV.Text = "Tamanho dos MV: " + frameInfo.MVLenght;
            lblTamanhoSubBloco.Text = "Tamanho dos sub-blocos: " + frameInfo.SubBlockLenght;

            // The map is sized to the browser control's current size.
            webBrowserMapa.DocumentText = GraphHelper.GetSubBlockGrid(frameInfo, analyser.GetSubBlockArray(n), webBrowserMapa.Width, webBrowserMapa.Height);
            var custos = analyser.GetSubBlockCosts(n);
            GraphHelper.FillDataGrid(custos, gridCustosSubBlocos);
            // Clearing before filling keeps the previous frame's points out of the chart.
            GraphHelper.Clear3DChart(chartCustosSubBlocos);
            GraphHelper.Fill3DChart(custos, chartCustosSubBlocos);

            // Only frames with a second reference offer Ref2. Otherwise Ref1 is forced, and if it
            // was not already checked this raises rbRef1_CheckedChanged; MostrarVetores then runs
            // once more for the new frame.
            rbRef2.Enabled = frameInfo.Ref2 != null;
            if (!rbRef2.Enabled)
            {
                rbRef1.Checked = true;
            }
            MostrarVetores();
            MostrarImagens();
        }

        /// <summary>
        /// Ref2 has no handler of its own. Switching within the pair always checks or unchecks
        /// Ref1, so this one event covers both directions.
        /// </summary>
        private void rbRef1_CheckedChanged(object sender, EventArgs e)
        {
            MostrarVetores();
        }

        /// <summary>
        /// Motion vectors exist only in inter frames; the views of any other frame are left empty.
        /// </summary>
        private void MostrarVetores()
        {
            int n = (int)numQuadro.Value;
            // refPosition is 0 for Ref1 and 1 for Ref2. The histogram numbers references from 1,
            // hence refPosition + 1 below.
            int refPosition = rbRef2.Checked ? 1 : 0;
            bool inter = frameInfo.PictureType == "INTER_PICTURE";

            // For intra or missing frames, the same empty list feeds all four views, which clears
            // them.
            var custos = inter ? analyser.GetMVCosts(n, refPosition) : new List<GraphPoint>();
            GraphHelper.FillDataGrid(custos, gridCustosVetores);
            GraphHelper.Clear3DChart(chartCustosVetores);
            GraphHelper.Fill3DChart(custos, chartCustosVetores);
            PreencherColunas(chartTamanhoVetores, inter ? analyser.GetMVVectorsSize(n, refPosition) : custos);
            PreencherColunas(chartHistograma, inter ? analyser.GetMVSizeHistogram(n, refPosition + 1) : custos);
        }

        private static void PreencherColunas(Chart chart, IEnumerable<GraphPoint> pontos)
        {
            // The designer adds only chart areas, so the column series is created on first use and
            // reused afterwards.
            if (chart.Series.Count == 0)
            {
                chart.Series.Add("valores").ChartType = SeriesChartType.Column;
            }
            chart.Series[0].Points.Clear();
            foreach (var ponto in pontos)
            {
                chart.Series[0].Points.Add(new DataPoint() { XValue = ponto.x, YValues = new double[] { ponto.y } });
            }
        }

        private void btnAbrirYuv_Click(object sender, EventArgs e)
        {
            var path = EscolherArquivo("Vídeo YUV (*.yuv)|*.yuv");
            if (path != null)
            {
                // yuvPath is set only when the BMPs are ready, so the images and the SAD
                // comparison use this video only after its conversion.
                ConverterVideo(path, () => yuvPath = path);
            }
        }

        private void btnGerarInstrumentacao_Click(object sender, EventArgs e)
        {
            var drcPath = EscolherArquivo("Vídeo Dirac (*.drc)|*.drc");
            if (drcPath == null)
            {
                return;
            }
            var generator = new InstrumentationGenerator();
            string outputPath = null;
            // VideoCreated comes on a pool thread and is handed to this thread, after outputPath is set.
            generator.VideoCreated += (s, a) => BeginInvoke((Action)(() => ConverterVideo(outputPath, () => instrumentedPath = outputPath)));
            outputPath = generator.CreateYuvVideo(drcPath, txtOpcoes.Text, helperAppsPath);
        }

        /// <summary>
        /// Converts a YUV video of the report's size and chroma to RGB and then to BMP frames; the
        /// converter's events come on pool threads and are handed to this thread.
        /// </summary>
        private void ConverterVideo(string path, Action convertido)
        {
            // The frame count is derived from the file size using the report's size and chroma, so
            // the YUV must match the report's video.
            var frames = new YuvAnalyser(path, videoInfo.VideoSize[0], videoInfo.VideoSize[1], videoInfo.Chroma).GetNumberOfFrames();
            progressBar.Value = 0;
            // Each frame steps the bar twice, once after RGB and once after BMP, so 2 frames give
            // a maximum of 4.
            progressBar.Maximum = (int)frames * 2;

            var video = new VideoInfo() { Chroma = videoInfo.Chroma, VideoSize = videoInfo.VideoSize, NumberOfFrames = (int)frames };
            var converter = new YuvToBmpConverter(video, helperAppsPath);
            EventHandler avancar = (s, a) => BeginInvoke((Action)progressBar.PerformStep);
            converter.NewFrameConvertedToRGB += avancar;
            converter.NewFrameConvertedToBMP += avancar;
            // This handler runs on the converter's thread and starts the BMP step from the .rgb
            // file beside the input. It touches no controls, so it is not handed to the UI thread.
            converter.ConvertToRGBCompleted += (s, a) => converter.ConvertToBMP(YuvToBmpConverter.GetBMPPath(path), Path.ChangeExtension(path, ".rgb"));
            converter.ConvertToBMPCompleted += (s, a) => BeginInvoke((Action)(() =>
            {
                // The path is recorded before MostrarImagens so the new video's current frame
                // appears right away.
                convertido();
                MostrarImagens();
            }));
            converter.ConvertToRGB(path);
        }

        private void MostrarImagens()
        {
            MostrarImagem(picOriginal, yuvPath);
            MostrarImagem(picInstrumentado, instrumentedPath);
            // Comparison needs both videos converted.
            btnCompararSad.Enabled = yuvPath != null && instrumentedPath != null;
        }

        /// <summary>
        /// Frame n of the video is BMP number n + 1; the file is read into memory so it stays free.
        /// </summary>
        private void MostrarImagem(PictureBox picture, string videoPath)
        {
            var bmpPath = videoPath == null ? null : string.Format(YuvToBmpConverter.GetBMPPath(videoPath), (int)numQuadro.Value + 1);
            picture.Image = bmpPath != null && File.Exists(bmpPath) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(bmpPath))) : null;
        }

        private void btnCompararSad_Click(object sender, EventArgs e)
        {
            // GraphHelper keeps results per pair of BMP paths. Comparing the same pair again shows
            // the earlier values even if the files were replaced.
            GraphHelper.GenerateSadBetweenVideos(chartSad, gridSad, YuvToBmpConverter.GetBMPPath(yuvPath), YuvToBmpConverter.GetBMPPath(instrumentedPath));
        }
    }
}
