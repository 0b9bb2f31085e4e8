// Stand-in for esriUtil's paired t-test (Statistics.dataPrepPairedTTest): for each value of a
// strata raster, the cells where both bands of a two-band raster have data are paired, and the
// report gives n, the mean and standard deviation of band 1 minus band 2, t and its two-sided p.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;

namespace esriUtil.Statistics
{
    public class dataPrepPairedTTest
    {
        /// <summary>Per strata value: n, mean difference, standard deviation, t and p.</summary>
        private readonly SortedDictionary<double, double[]> results = new SortedDictionary<double, double[]>();

        public dataPrepPairedTTest(IRaster strataRaster, IRaster compositeRaster)
        {
            RasterClass strata = (RasterClass)strataRaster, pairs = (RasterClass)compositeRaster;
            Dictionary<double, List<double>> differences = new Dictionary<double, List<double>>();
            for (int c = 0; c < strata.Columns; c++)
                for (int r = 0; r < strata.Rows; r++)
                {
                    double s = strata.Bands[0][c, r], x = pairs.Bands[0][c, r], y = pairs.Bands[1][c, r];
                    if (double.IsNaN(s) || double.IsNaN(x) || double.IsNaN(y))
                        continue;
                    if (!differences.ContainsKey(s))
                        differences[s] = new List<double>();
                    differences[s].Add(x - y);
                }
            foreach (KeyValuePair<double, List<double>> stratum in differences)
                results[stratum.Key] = Test(stratum.Value);
        }

        public Form ReportForm { get; private set; }

        private static double[] Test(List<double> d)
        {
            int n = d.Count;
            double mean = 0, ss = 0;
            foreach (double v in d)
                mean += v / n;
            foreach (double v in d)
                ss += (v - mean) * (v - mean);
            double sd = n > 1 ? Math.Sqrt(ss / (n - 1)) : double.NaN;
            double t = mean / (sd / Math.Sqrt(n));
            double p = n > 1 && !double.IsNaN(t) ? TwoSidedP(Math.Abs(t), n - 1) : double.NaN;
            return new[] { n, mean, sd, t, p };
        }

        /// <summary>P(|T| &gt;= t) for Student's t with df degrees of freedom: I_x(df/2, 1/2), x = df/(df+t^2).</summary>
        private static double TwoSidedP(double t, double df)
        {
            if (double.IsInfinity(t))
                return 0;
            return IncompleteBeta(df / (df + t * t), df / 2, 0.5);
        }

        /// <summary>The regularized incomplete beta function, by its continued fraction.</summary>
        private static double IncompleteBeta(double x, double a, double b)
        {
            if (x <= 0)
                return 0;
            if (x >= 1)
                return 1;
            if (x > (a + 1) / (a + b + 2))
                return 1 - IncompleteBeta(1 - x, b, a);
            double front = Math.Exp(LogGamma(a + b) - LogGamma(a) - LogGamma(b) + a * Math.Log(x) + b * Math.Log(1 - x)) / a;
            double f = 1, c = 1, d = 0;
            for (int i = 0; i <= 200; i++)
            {
                int m = i / 2;
                double numerator = i == 0 ? 1
                    : i % 2 == 0 ? m * (b - m) * x / ((a + 2 * m - 1) * (a + 2 * m))
                    : -(a + m) * (a + b + m) * x / ((a + 2 * m) * (a + 2 * m + 1));
                d = 1 + numerator * d;
                d = Math.Abs(d) < 1e-30 ? 1e30 : 1 / d;
                c = 1 + numerator / c;
                if (Math.Abs(c) < 1e-30)
                    c = 1e-30;
                f *= c * d;
                if (Math.Abs(1 - c * d) < 1e-12)
                    break;
            }
            return front * (f - 1);
        }

        /// <summary>ln Γ(x), Lanczos approximation.</summary>
        private static double LogGamma(double x)
        {
            double[] g = { 76.18009172947146, -86.50532032941677, 24.01409824083091, -1.231739572450155, 0.1208650973866179e-2, -0.5395239384953e-5 };
            double y = x, tmp = x + 5.5;
            tmp -= (x + 0.5) * Math.Log(tmp);
            double series = 1.000000000190015;
            foreach (double coefficient in g)
                series += coefficient / ++y;
            return -tmp + Math.Log(2.5066282746310005 * series / x);
        }

        /// <summary>Fills the report form with one line per stratum and shows it.</summary>
        public void getReport()
        {
            StringBuilder text = new StringBuilder("Stratum\tn\tMean difference\tStd. deviation\tt\tp\r\n");
            foreach (KeyValuePair<double, double[]> stratum in results)
            {
                text.Append(stratum.Key.ToString(CultureInfo.InvariantCulture));
                foreach (double v in stratum.Value)
                    text.Append("\t" + Math.Round(v, 6).ToString(CultureInfo.InvariantCulture));
                text.Append("\r\n");
            }
            ReportForm = new Form { Text = "Paired T-Test", Width = 600, Height = 300 };
            ReportForm.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9), Text = text.ToString() });
            ReportForm.Show();
        }
    }
}
