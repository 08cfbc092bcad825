/*
 * Builds display views for a WinForms screen from frame and point data. GetSubBlockGrid produces
 * an HTML page that lays out a frame's cells, with each cell's partition and colours produced by
 * GetTableFromSubBlockSplitMode. FillDataGrid and Fill3DChart show (x, y, z) points as a table and
 * as column series. Clear3DChart empties those series so that Fill3DChart can refill them.
 * GenerateSadBetweenVideos compares two bitmap folders frame by frame, caches the result in an XML
 * file, and shows it as a line chart and a grid.
 */
using DiracTCC.Business;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DiracTCC.WinForm
{
    public class GraphHelper
    {

        public static string GetSubBlockGrid(FrameInfo frame, SubBlockArray array, int mainWidth, int mainHeight)
        {
            StringBuilder sb = new StringBuilder();
            int[] cells = frame.GetSubBlockLenghtArray();

            // A length string without an "x" gives an empty page. cells[0] is used as the column
            // count and cells[1] as the row count.
            if (string.IsNullOrEmpty(frame.SubBlockLenght) || !frame.SubBlockLenght.Contains("x"))
            {
                return string.Empty;
            }

            int cellWidth = (mainWidth - 2 * cells[0]) / cells[0];
            int cellHeight = (mainHeight - 2 * cells[1]) / cells[1];

            int oneSubBlockWidth = cellWidth - 2;
            int oneSubBlockHeight = cellHeight - 2;

            int fourSubBlockWidth = (mainWidth - 6 * cells[0]) / (2 * cells[0]);
            int fourSubBlockHeight = (mainHeight - 6 * cells[1]) / (2 * cells[1]);

            // Example: with mainWidth 400 and 4 columns, the smallest block width is (400 - 40) /
            // 16 = 22 under integer division.
            int sixteenSubBlockWidth = (mainWidth - 10 * cells[0]) / (4 * cells[0]);
            int sixteenSubBlockHeight = (mainHeight - 10 * cells[1]) / (4 * cells[1]);

            // The larger block sizes are set to exact multiples of the smallest one, so all split
            // modes share one integer grid. With a smallest width of 22, the four-block width is
            // 44 and the one-block width is 88.
            fourSubBlockHeight = sixteenSubBlockHeight * 2;
            fourSubBlockWidth = sixteenSubBlockWidth  * 2;

            oneSubBlockHeight = sixteenSubBlockHeight * 4;
            oneSubBlockWidth = sixteenSubBlockWidth  * 4;


            // Each cell is its block plus 2 for the one-pixel borders on both sides. In the
            // example, that is 90.
            cellHeight = oneSubBlockHeight + 2;
            cellWidth = oneSubBlockWidth + 2;

            // The outer box is shrunk or grown to hold whole cells plus its own border. In the
            // example, the width is 4 * 90 + 2 = 362.
            mainHeight = (cellHeight * cells[1]) + 2;
            mainWidth = (cellWidth * cells[0]) + 2;

            // The colour classes are picked through the prediction mode's ToString text in
            // GetTableFromSubBlockSplitMode. Only a mode whose name equals one of these class
            // names gets a background.
            sb.AppendLine(@"<html>
<head>
    <style type='text/css'>
        body
        {
            font-size: 1px;
        }
        .mainDiv
        {
            width:" + mainWidth + @"px; height:" + mainHeight + @"px; border: solid 1px black;
        }
        .cellDiv
        {
            width:" + cellWidth + @"px; height:" + cellHeight + @"px; border: solid 1px black; float: left; display: block;
        }
        .oneSubBlock
        {
            width:" + oneSubBlockWidth + @"px; height:" + oneSubBlockHeight + @"px; border: solid 1px black; float: left; display: block;
        }
        .fourSubBlock
        {
            width:" + fourSubBlockWidth + @"px; height:" + fourSubBlockHeight + @"px; border: solid 1px black; float: left; display: block;
        }
        .sixteenSubBlock
        {
            width:" + sixteenSubBlockWidth + @"px; height:" + sixteenSubBlockHeight + @"px; border: solid 1px black; float: left; display: block;
        }
        .Intra
        {
            background-color: #FFAAAA;
        }
        .Ref1Only
        {
            background-color: #B3B3FF;
        }
        .Ref2Only
        {
            background-color: #FFFFB3;
        }
        .Ref1AndRef2
        {
            background-color: #AAFFC6;
        }
    </style>
</head>
<body>
    <div class='mainDiv'>");
            // Rows are the outer loop and columns the inner one, so the floated cells fill the
            // page left to right, one row at a time.
            for (int y = 0; y < cells[1]; y++)
            {
                for (int x = 0; x < cells[0]; x++)
                {
                    SubBlockInfo block = array.GetSubBlock(x, y);
                    sb.AppendLine("<div class='cellDiv'>");
                    sb.AppendLine(GetTableFromSubBlockSplitMode(block.SplitMode, block.PredictionModes));
                    sb.AppendLine("</div>");
                }
            }
            sb.AppendLine("</div></body></html>");
            return sb.ToString();
        }

        /// <summary>
        /// pred must hold at least 1, 4 or 16 entries for None, Sub2x2 or Sub4x4. Any other mode
        /// returns null, which leaves an empty line in the page.
        /// </summary>
        public static string GetTableFromSubBlockSplitMode(SubBlockSplitMode mode, SubBlockPredictionMode[] pred)
        {
            StringBuilder sb = new StringBuilder();
            switch (mode)
            {
                case SubBlockSplitMode.None:
                    return "<div class='oneSubBlock " + pred[0] + "'></div>";
                case SubBlockSplitMode.Sub2x2:
                    for (int i = 0; i < 4; ++i)
                    {
                        sb.Append("<div class='fourSubBlock " + pred[i] + "'></div>");
                    }
                    return sb.ToString();
                case SubBlockSplitMode.Sub4x4:
                    for (int i = 0; i < 16; ++i)
                    {
                        sb.Append("<div class='sixteenSubBlock " + pred[i] + "'></div>");
                    }
                    return sb.ToString();
                default:
                    return null;
            }
        }

        /// <summary>
        /// The columns are the distinct x values in ascending order, and each distinct y becomes a
        /// row. The code assumes exactly one point for every (x, y) pair. Example: the points
        /// (1,1), (2,1), (1,2) and (2,2) give columns "1" and "2" and two rows.
        /// </summary>
        public static void FillDataGrid(List<GraphPoint> points, DataGridView grid)
        {
            DataTable gridTable = new DataTable();
            foreach (var xPos in points.Select(x => x.x).Distinct().OrderBy(x => x))
            {
                gridTable.Columns.Add(xPos.ToString());
            }
            foreach (var yPos in points.Select(x => x.y).Distinct().OrderBy(x => x))
            {
                object[] newRow = new object[gridTable.Columns.Count];
                int rowCounter = 0;
                foreach (var xPos in points.Where(x => x.y == yPos).Select(x => x.x).OrderBy(x => x))
                {
                    newRow[rowCounter++] = points.First(a => a.x == xPos && a.y == yPos).z;
                }
                gridTable.Rows.Add(newRow);
            }
            grid.DataSource = gridTable;
        }


        /// <summary>
        /// One column series is used per y value, with one point per distinct x. First throws if
        /// any (x, y) pair is missing. Points are appended to existing series, so the chart should
        /// be cleared before it is filled again.
        /// </summary>
        public static void Fill3DChart(List<GraphPoint> points, Chart chart)
        {
            foreach (var yPos in points.Select(x => x.y).Distinct().OrderBy(x => x))
            {
                if (chart.Series.Count(x => x.Name == ("xPos" + yPos)) == 0)
                {
                    chart.Series.Add("xPos" + yPos);
                    chart.Series["xPos" + yPos].ChartType = SeriesChartType.Column;
                }
                foreach (var xPos in points.Select(x => x.x).Distinct().OrderBy(x => x))
                {
                    var currentPoint = points.First(x => x.y == yPos && x.x == xPos);
                    chart.Series["xPos" + yPos].Points.Add(new DataPoint() { YValues = new double[] { currentPoint.z } });
                }
            }
        }

        /// <summary>
        /// The series themselves are kept, so a later Fill3DChart finds them by name and only adds
        /// points.
        /// </summary>
        public static void Clear3DChart(Chart chart)
        {
            for (int i = 0; i < chart.Series.Count; ++i)
            {
                chart.Series[i].Points.Clear();
            }
        }


        public static void GenerateSadBetweenVideos(Chart chart, DataGridView grid, string pathBmpFolder1, string pathBmpFolder2)
        {

            // The folder paths are taken to end in a file or subfolder name; the part after the
            // last directory separator is dropped, and a path with none makes Substring throw.
            var parent1 = pathBmpFolder1.Substring(0, pathBmpFolder1.LastIndexOf(Path.DirectorySeparatorChar));
            var parent2 = pathBmpFolder2.Substring(0, pathBmpFolder2.LastIndexOf(Path.DirectorySeparatorChar));
            var filesOne = Directory.GetFiles(parent1);
            var filesTwo = Directory.GetFiles(parent2);
            Array.Sort(filesOne);
            Array.Sort(filesTwo);
            // The cache sits one level above parent1. Example: for C:\a\b\img, parent1 is C:\a\b
            // and the file is C:\a\sadComparisonData.dat.
            var datPath = Path.Combine(parent1.Substring(0, parent1.LastIndexOf(Path.DirectorySeparatorChar)), "sadComparisonData.dat");

            DataTable dt = new DataTable("SadDataComparision");
            // Both folders are joined with the platform path-list separator to form the cache key.
            var comparedFolders = parent1 + Path.PathSeparator + parent2;

            // An existing cache is used only if it was written for these two folders; otherwise
            // it is computed again and replaced.
            if (File.Exists(datPath))
            {
                dt.ReadXml(datPath);
            }
            // The stored key is read back from the extended properties, which are saved with the
            // schema written below.
            if (!comparedFolders.Equals(dt.ExtendedProperties["folders"]))
            {
                dt.Reset();
                dt.ExtendedProperties["folders"] = comparedFolders;
                dt.Columns.Add("frame");
                dt.Columns.Add("sad");

                // Files are paired by index in name order, up to the shorter of the two folders.
                for (int i = 0; i < Math.Min(filesOne.Count(), filesTwo.Count()); ++i)
                {
                    var comparer = new BmpComparer(filesOne[i], filesTwo[i]);
                    // Frame numbers in the table start at 1.
                    dt.Rows.Add(i + 1, comparer.Difference);
                }

                dt.WriteXml(datPath, XmlWriteMode.WriteSchema);
            }

            // The "sad" series is created only once and cleared on every call, so repeated calls
            // replace the line instead of adding to it.
            if (chart.Series.Count(a => a.Name == "sad") == 0)
            {
                chart.Series.Add("sad");
                chart.Series["sad"].ChartType = SeriesChartType.Line;
            }
            chart.Series["sad"].Points.Clear();
            for (int i = 0; i < dt.Rows.Count; ++i)
            {
                // The columns were added without a type and so hold strings, which is why each
                // value is parsed back to double here.
                chart.Series["sad"].Points.Add(new DataPoint() { XValue = double.Parse(dt.Rows[i]["frame"].ToString()), YValues = new double[] { double.Parse(dt.Rows[i]["sad"].ToString()) } });
            }
            grid.DataSource = dt;
        }

    }
}
