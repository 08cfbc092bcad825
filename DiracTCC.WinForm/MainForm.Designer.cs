namespace DiracTCC.WinForm
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panelInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAbrirRelatorio = new System.Windows.Forms.Button();
            this.lblTamanho = new System.Windows.Forms.Label();
            this.lblChroma = new System.Windows.Forms.Label();
            this.lblTaxaQuadros = new System.Windows.Forms.Label();
            this.lblAspectoPixel = new System.Windows.Forms.Label();
            this.lblCodificacao = new System.Windows.Forms.Label();
            this.lblNumeroQuadros = new System.Windows.Forms.Label();
            this.lblNumL1 = new System.Windows.Forms.Label();
            this.lblSeparacaoL1 = new System.Windows.Forms.Label();
            this.lblQF = new System.Windows.Forms.Label();
            this.lblQuadro = new System.Windows.Forms.Label();
            this.numQuadro = new System.Windows.Forms.NumericUpDown();
            this.lblTipoImagem = new System.Windows.Forms.Label();
            this.lblReferencias = new System.Windows.Forms.Label();
            this.lblSeparacaoBlocos = new System.Windows.Forms.Label();
            this.lblTamanhoMV = new System.Windows.Forms.Label();
            this.lblTamanhoSubBloco = new System.Windows.Forms.Label();
            this.rbRef1 = new System.Windows.Forms.RadioButton();
            this.rbRef2 = new System.Windows.Forms.RadioButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabMapa = new System.Windows.Forms.TabPage();
            this.webBrowserMapa = new System.Windows.Forms.WebBrowser();
            this.tabCustosSubBlocos = new System.Windows.Forms.TabPage();
            this.chartCustosSubBlocos = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.gridCustosSubBlocos = new System.Windows.Forms.DataGridView();
            this.tabCustosVetores = new System.Windows.Forms.TabPage();
            this.chartCustosVetores = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.gridCustosVetores = new System.Windows.Forms.DataGridView();
            this.tabTamanhoVetores = new System.Windows.Forms.TabPage();
            this.chartTamanhoVetores = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabHistograma = new System.Windows.Forms.TabPage();
            this.chartHistograma = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabVideos = new System.Windows.Forms.TabPage();
            this.picInstrumentado = new System.Windows.Forms.PictureBox();
            this.picOriginal = new System.Windows.Forms.PictureBox();
            this.panelVideos = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAbrirYuv = new System.Windows.Forms.Button();
            this.lblOpcoes = new System.Windows.Forms.Label();
            this.txtOpcoes = new System.Windows.Forms.TextBox();
            this.btnGerarInstrumentacao = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.tabSad = new System.Windows.Forms.TabPage();
            this.chartSad = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.gridSad = new System.Windows.Forms.DataGridView();
            this.btnCompararSad = new System.Windows.Forms.Button();
            this.panelInfo.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInfo
            // 
            this.panelInfo.AutoScroll = true;
            this.panelInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.btnAbrirRelatorio, this.lblTamanho, this.lblChroma, this.lblTaxaQuadros, this.lblAspectoPixel,
                this.lblCodificacao, this.lblNumeroQuadros, this.lblNumL1, this.lblSeparacaoL1, this.lblQF, this.lblQuadro,
                this.numQuadro, this.lblTipoImagem, this.lblReferencias, this.lblSeparacaoBlocos, this.lblTamanhoMV,
                this.lblTamanhoSubBloco, this.rbRef1, this.rbRef2});
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelInfo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Padding = new System.Windows.Forms.Padding(6);
            this.panelInfo.Size = new System.Drawing.Size(280, 661);
            this.panelInfo.WrapContents = false;
            // 
            // btnAbrirRelatorio
            // 
            this.btnAbrirRelatorio.Name = "btnAbrirRelatorio";
            this.btnAbrirRelatorio.Size = new System.Drawing.Size(150, 27);
            this.btnAbrirRelatorio.Text = "Abrir relatório";
            this.btnAbrirRelatorio.Click += new System.EventHandler(this.btnAbrirRelatorio_Click);
            // 
            // labels
            // 
            this.lblTamanho.AutoSize = true;
            this.lblTamanho.Name = "lblTamanho";
            this.lblTamanho.Text = "Tamanho:";
            this.lblChroma.AutoSize = true;
            this.lblChroma.Name = "lblChroma";
            this.lblChroma.Text = "Chroma:";
            this.lblTaxaQuadros.AutoSize = true;
            this.lblTaxaQuadros.Name = "lblTaxaQuadros";
            this.lblTaxaQuadros.Text = "Taxa de quadros:";
            this.lblAspectoPixel.AutoSize = true;
            this.lblAspectoPixel.Name = "lblAspectoPixel";
            this.lblAspectoPixel.Text = "Aspecto do pixel:";
            this.lblCodificacao.AutoSize = true;
            this.lblCodificacao.Name = "lblCodificacao";
            this.lblCodificacao.Text = "Codificação:";
            this.lblNumeroQuadros.AutoSize = true;
            this.lblNumeroQuadros.Name = "lblNumeroQuadros";
            this.lblNumeroQuadros.Text = "Número de quadros:";
            this.lblNumL1.AutoSize = true;
            this.lblNumL1.Name = "lblNumL1";
            this.lblNumL1.Text = "Número de L1:";
            this.lblSeparacaoL1.AutoSize = true;
            this.lblSeparacaoL1.Name = "lblSeparacaoL1";
            this.lblSeparacaoL1.Text = "Separação de L1:";
            this.lblQF.AutoSize = true;
            this.lblQF.Name = "lblQF";
            this.lblQF.Text = "QF:";
            this.lblQuadro.AutoSize = true;
            this.lblQuadro.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.lblQuadro.Name = "lblQuadro";
            this.lblQuadro.Text = "Quadro:";
            this.lblTipoImagem.AutoSize = true;
            this.lblTipoImagem.Name = "lblTipoImagem";
            this.lblTipoImagem.Text = "Tipo de imagem:";
            this.lblReferencias.AutoSize = true;
            this.lblReferencias.Name = "lblReferencias";
            this.lblReferencias.Text = "Referências:";
            this.lblSeparacaoBlocos.AutoSize = true;
            this.lblSeparacaoBlocos.Name = "lblSeparacaoBlocos";
            this.lblSeparacaoBlocos.Text = "Separação de blocos:";
            this.lblTamanhoMV.AutoSize = true;
            this.lblTamanhoMV.Name = "lblTamanhoMV";
            this.lblTamanhoMV.Text = "Tamanho dos MV:";
            this.lblTamanhoSubBloco.AutoSize = true;
            this.lblTamanhoSubBloco.Name = "lblTamanhoSubBloco";
            this.lblTamanhoSubBloco.Text = "Tamanho dos sub-blocos:";
            // 
            // numQuadro
            // 
            this.numQuadro.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numQuadro.Name = "numQuadro";
            this.numQuadro.Size = new System.Drawing.Size(100, 22);
            this.numQuadro.ValueChanged += new System.EventHandler(this.numQuadro_ValueChanged);
            // 
            // rbRef1
            // 
            this.rbRef1.AutoSize = true;
            this.rbRef1.Checked = true;
            this.rbRef1.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.rbRef1.Name = "rbRef1";
            this.rbRef1.Text = "Ref1";
            this.rbRef1.CheckedChanged += new System.EventHandler(this.rbRef1_CheckedChanged);
            // 
            // rbRef2
            // 
            this.rbRef2.AutoSize = true;
            this.rbRef2.Enabled = false;
            this.rbRef2.Name = "rbRef2";
            this.rbRef2.Text = "Ref2";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabMapa);
            this.tabControl.Controls.Add(this.tabCustosSubBlocos);
            this.tabControl.Controls.Add(this.tabCustosVetores);
            this.tabControl.Controls.Add(this.tabTamanhoVetores);
            this.tabControl.Controls.Add(this.tabHistograma);
            this.tabControl.Controls.Add(this.tabVideos);
            this.tabControl.Controls.Add(this.tabSad);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabMapa
            // 
            this.tabMapa.Controls.Add(this.webBrowserMapa);
            this.tabMapa.Name = "tabMapa";
            this.tabMapa.Text = "Mapa de sub-blocos";
            this.webBrowserMapa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserMapa.Name = "webBrowserMapa";
            // 
            // tabCustosSubBlocos
            // 
            this.tabCustosSubBlocos.Controls.Add(this.chartCustosSubBlocos);
            this.tabCustosSubBlocos.Controls.Add(this.gridCustosSubBlocos);
            this.tabCustosSubBlocos.Name = "tabCustosSubBlocos";
            this.tabCustosSubBlocos.Text = "Custos dos sub-blocos";
            this.chartCustosSubBlocos.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea() { Name = "ChartArea1" });
            this.chartCustosSubBlocos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartCustosSubBlocos.Name = "chartCustosSubBlocos";
            this.gridCustosSubBlocos.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridCustosSubBlocos.Name = "gridCustosSubBlocos";
            this.gridCustosSubBlocos.ReadOnly = true;
            this.gridCustosSubBlocos.Size = new System.Drawing.Size(700, 220);
            // 
            // tabCustosVetores
            // 
            this.tabCustosVetores.Controls.Add(this.chartCustosVetores);
            this.tabCustosVetores.Controls.Add(this.gridCustosVetores);
            this.tabCustosVetores.Name = "tabCustosVetores";
            this.tabCustosVetores.Text = "Custos dos vetores (SAD)";
            this.chartCustosVetores.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea() { Name = "ChartArea1" });
            this.chartCustosVetores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartCustosVetores.Name = "chartCustosVetores";
            this.gridCustosVetores.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridCustosVetores.Name = "gridCustosVetores";
            this.gridCustosVetores.ReadOnly = true;
            this.gridCustosVetores.Size = new System.Drawing.Size(700, 220);
            // 
            // tabTamanhoVetores
            // 
            this.tabTamanhoVetores.Controls.Add(this.chartTamanhoVetores);
            this.tabTamanhoVetores.Name = "tabTamanhoVetores";
            this.tabTamanhoVetores.Text = "Tamanho dos vetores";
            this.chartTamanhoVetores.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea() { Name = "ChartArea1" });
            this.chartTamanhoVetores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartTamanhoVetores.Name = "chartTamanhoVetores";
            // 
            // tabHistograma
            // 
            this.tabHistograma.Controls.Add(this.chartHistograma);
            this.tabHistograma.Name = "tabHistograma";
            this.tabHistograma.Text = "Histograma dos vetores";
            this.chartHistograma.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea() { Name = "ChartArea1" });
            this.chartHistograma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartHistograma.Name = "chartHistograma";
            // 
            // tabVideos
            // 
            this.tabVideos.Controls.Add(this.picInstrumentado);
            this.tabVideos.Controls.Add(this.picOriginal);
            this.tabVideos.Controls.Add(this.panelVideos);
            this.tabVideos.Name = "tabVideos";
            this.tabVideos.Text = "Vídeos";
            this.picInstrumentado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picInstrumentado.Name = "picInstrumentado";
            this.picInstrumentado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picOriginal.Dock = System.Windows.Forms.DockStyle.Left;
            this.picOriginal.Name = "picOriginal";
            this.picOriginal.Size = new System.Drawing.Size(350, 500);
            this.picOriginal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.panelVideos.AutoSize = true;
            this.panelVideos.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.btnAbrirYuv, this.lblOpcoes, this.txtOpcoes, this.btnGerarInstrumentacao, this.progressBar});
            this.panelVideos.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVideos.Name = "panelVideos";
            this.btnAbrirYuv.Enabled = false;
            this.btnAbrirYuv.Name = "btnAbrirYuv";
            this.btnAbrirYuv.Size = new System.Drawing.Size(140, 27);
            this.btnAbrirYuv.Text = "Abrir vídeo YUV";
            this.btnAbrirYuv.Click += new System.EventHandler(this.btnAbrirYuv_Click);
            this.lblOpcoes.AutoSize = true;
            this.lblOpcoes.Margin = new System.Windows.Forms.Padding(15, 8, 3, 0);
            this.lblOpcoes.Name = "lblOpcoes";
            this.lblOpcoes.Text = "Opções:";
            this.txtOpcoes.Name = "txtOpcoes";
            this.txtOpcoes.Size = new System.Drawing.Size(120, 22);
            this.txtOpcoes.Text = "-mv 1";
            this.btnGerarInstrumentacao.Enabled = false;
            this.btnGerarInstrumentacao.Name = "btnGerarInstrumentacao";
            this.btnGerarInstrumentacao.Size = new System.Drawing.Size(160, 27);
            this.btnGerarInstrumentacao.Text = "Gerar instrumentação";
            this.btnGerarInstrumentacao.Click += new System.EventHandler(this.btnGerarInstrumentacao_Click);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 27);
            this.progressBar.Step = 1;
            // 
            // tabSad
            // 
            this.tabSad.Controls.Add(this.chartSad);
            this.tabSad.Controls.Add(this.gridSad);
            this.tabSad.Controls.Add(this.btnCompararSad);
            this.tabSad.Name = "tabSad";
            this.tabSad.Text = "Comparação SAD";
            this.chartSad.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea() { Name = "ChartArea1" });
            this.chartSad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartSad.Name = "chartSad";
            this.gridSad.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridSad.Name = "gridSad";
            this.gridSad.ReadOnly = true;
            this.gridSad.Size = new System.Drawing.Size(700, 180);
            this.btnCompararSad.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnCompararSad.Enabled = false;
            this.btnCompararSad.Name = "btnCompararSad";
            this.btnCompararSad.Size = new System.Drawing.Size(700, 27);
            this.btnCompararSad.Text = "Comparar SAD";
            this.btnCompararSad.Click += new System.EventHandler(this.btnCompararSad_Click);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1200, 661);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelInfo);
            this.Name = "MainForm";
            this.Text = "Análise de codificação Dirac";
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel panelInfo;
        private System.Windows.Forms.Button btnAbrirRelatorio;
        private System.Windows.Forms.Label lblTamanho;
        private System.Windows.Forms.Label lblChroma;
        private System.Windows.Forms.Label lblTaxaQuadros;
        private System.Windows.Forms.Label lblAspectoPixel;
        private System.Windows.Forms.Label lblCodificacao;
        private System.Windows.Forms.Label lblNumeroQuadros;
        private System.Windows.Forms.Label lblNumL1;
        private System.Windows.Forms.Label lblSeparacaoL1;
        private System.Windows.Forms.Label lblQF;
        private System.Windows.Forms.Label lblQuadro;
        private System.Windows.Forms.NumericUpDown numQuadro;
        private System.Windows.Forms.Label lblTipoImagem;
        private System.Windows.Forms.Label lblReferencias;
        private System.Windows.Forms.Label lblSeparacaoBlocos;
        private System.Windows.Forms.Label lblTamanhoMV;
        private System.Windows.Forms.Label lblTamanhoSubBloco;
        private System.Windows.Forms.RadioButton rbRef1;
        private System.Windows.Forms.RadioButton rbRef2;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabMapa;
        private System.Windows.Forms.WebBrowser webBrowserMapa;
        private System.Windows.Forms.TabPage tabCustosSubBlocos;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCustosSubBlocos;
        private System.Windows.Forms.DataGridView gridCustosSubBlocos;
        private System.Windows.Forms.TabPage tabCustosVetores;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCustosVetores;
        private System.Windows.Forms.DataGridView gridCustosVetores;
        private System.Windows.Forms.TabPage tabTamanhoVetores;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartTamanhoVetores;
        private System.Windows.Forms.TabPage tabHistograma;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartHistograma;
        private System.Windows.Forms.TabPage tabVideos;
        private System.Windows.Forms.PictureBox picInstrumentado;
        private System.Windows.Forms.PictureBox picOriginal;
        private System.Windows.Forms.FlowLayoutPanel panelVideos;
        private System.Windows.Forms.Button btnAbrirYuv;
        private System.Windows.Forms.Label lblOpcoes;
        private System.Windows.Forms.TextBox txtOpcoes;
        private System.Windows.Forms.Button btnGerarInstrumentacao;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TabPage tabSad;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartSad;
        private System.Windows.Forms.DataGridView gridSad;
        private System.Windows.Forms.Button btnCompararSad;
    }
}
