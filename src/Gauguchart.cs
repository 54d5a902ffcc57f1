/*
 * Shows one monitored parameter as a circular dial built from a fixed gauge named "Default" with
 * one scale also named "Default". getChart places one needle per time-stamped reading, and
 * getCompareChart places one needle per compared object. Both first size the scale through
 * setSigleScaleMaxAndMin, which may widen it to the threshold picked by getlimitMax. They then
 * name needles and labels "0", "1" and so on, so ColorNeedles can find them, and last paint
 * coloured threshold bands with chartRangeMinToMax or chartRangeMaxToMin according to the limit
 * row's tend_up flag. That order matters because each band copies the scale's Minimum or Maximum
 * at the moment it is added, and the limit table is read only at row 0.
 */
namespace TelvaTor
{
    using Dundas.Gauges.WinControl;
    using MetarCommonSupport;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Holds a single dial per instance. The build methods only append needles, labels and bands
    /// and remove none, so each call adds to whatever an earlier call left on the same instance.
    /// </summary>
    public class Gauguchart : UserControl
    {
        /// <summary>
        /// Outer panel that both build methods hand back to the caller. It holds the gauge
        /// container, so placing this panel places the whole dial.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panel1;
        /// <summary>
        /// Gauge host. Every lookup in this class goes through its gauge "Default", that gauge's
        /// scale "Default" or its Labels collection, all of which are created in
        /// InitializeComponent.
        /// </summary>
        private GaugeContainer gaugeContainer1;
        /// <summary>
        /// Designer container checked by Dispose. Nothing in this class assigns it, so it stays
        /// null.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Builds the empty dial with only the caption label. Needles, labels and bands appear only
        /// after getChart or getCompareChart runs.
        /// </summary>
        public Gauguchart()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Appends one band from StartValue to EndValue to the gauge "Default". The band sits 11
        /// units off the scale, is 20 wide at both ends and has a flat fill, and earlier bands stay
        /// in place. The range methods pass the lower bound first and use the name and colour to
        /// tag each band by threshold.
        /// </summary>
        private void AddRang(double StartValue, double EndValue, string name, Color color)
        {
            CircularRange range;
            range = new CircularRange();
            range.DistanceFromScale = 11f;
            range.EndValue = EndValue;
            range.EndWidth = 20f;
            range.FillColor = color;
            range.FillGradientType = RangeGradientType.None;
            range.Name = name;
            range.StartValue = StartValue;
            range.StartWidth = 20f;
            this.gaugeContainer1.CircularGauges["Default"].Ranges.Add(range);
        }

        /// <summary>
        /// Colours the scale with green at the top. Thresholds value1 to value4 are laid out upward
        /// in that order, and the band ending at each present threshold takes that threshold's
        /// colour: value1 red, value2 orange, value3 yellow, value4 pink. Above the highest present
        /// threshold is green. Absent thresholds are skipped, so a band starts at the previous
        /// present threshold or at the scale Minimum. Example: value1 20, value2 40, value3 60 and
        /// value4 80 on a 0 to 120 scale give red 0–20, orange 20–40, yellow 40–60, pink 60–80 and
        /// green 80–120.
        /// </summary>
        private void chartRangeMaxToMin(DataTable dtlimit)
        {
            CircularRange range;
            // A flag is true when its column is not DBNull, so a stored zero counts as present
            // here, unlike in getlimitMax. The fifteen branches below cover each non-empty
            // combination exactly once, and all four absent adds no band.
            bool value1YN = dtlimit.Rows[0]["value1"] != DBNull.Value;
            bool value2YN = dtlimit.Rows[0]["value2"] != DBNull.Value;
            bool value3YN = dtlimit.Rows[0]["value3"] != DBNull.Value;
            bool value4YN = dtlimit.Rows[0]["value4"] != DBNull.Value;
            // Only value1 is present: red runs from Minimum to value1 and green from value1 to
            // Maximum.
            if (((!value4YN && !value3YN) && !value2YN) && value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            // This negated form means value1 and value2 are present while value3 and value4 are
            // absent.
            if (!(((value4YN || value3YN) || !value2YN) || !value1YN))
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            // With value2 alone there is no red band, so orange starts at the scale Minimum.
            if (((!value4YN && !value3YN) && value2YN) && !value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
            }
            // value4 is absent, so green begins at value3, the highest threshold present.
            if (((!value4YN && value3YN) && value2YN) && value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            // value2 is absent, so yellow spans straight from value1 to value3.
            if (((!value4YN && value3YN) && !value2YN) && value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            if (((!value4YN && value3YN) && !value2YN) && !value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
            }
            if (((!value4YN && value3YN) && value2YN) && !value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
            }
            // All four thresholds are present. The wide set after the branches covers these same
            // five intervals with the same names and colours.
            if (((value4YN && value3YN) && value2YN) && value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            // value3 is absent, so pink spans from value2 directly to value4.
            if (((value4YN && !value3YN) && value2YN) && value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            if (((value4YN && value3YN) && !value2YN) && value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            if (((value4YN && value3YN) && value2YN) && !value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
            }
            if (((value4YN && value3YN) && !value2YN) && !value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
            }
            if (((value4YN && !value3YN) && !value2YN) && value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            if (((value4YN && !value3YN) && value2YN) && !value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
            }
            // With value4 alone, pink fills everything below it and green everything above it.
            if (((value4YN && !value3YN) && !value2YN) && !value1YN)
            {
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
            }
            // After the branch bands, five wider bands (width 60 against 20) are added from all
            // four threshold values, only when all four are present.
            if (!(value1YN && value2YN && value3YN && value4YN)) return;
            range = new CircularRange();
            range.DistanceFromScale = 11f;
            // Maximum is copied now, so the scale must already be sized. A later change of Maximum
            // would leave this band ending at the old top.
            range.EndValue = this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum;
            range.EndWidth = 60f;
            range.FillColor = Color.FromArgb(0, 0xff, 0);
            range.FillGradientType = RangeGradientType.None;
            range.Name = "cRgreen";
            range.StartValue = Convert.ToDouble(dtlimit.Rows[0]["value4"]);
            range.StartWidth = 60f;
            this.gaugeContainer1.CircularGauges["Default"].Ranges.Add(range);
            CircularRange r2 = new CircularRange();
            r2.DistanceFromScale = 11f;
            r2.EndValue = Convert.ToDouble(dtlimit.Rows[0]["value4"]);
            r2.EndWidth = 60f;
            r2.FillColor = Color.FromArgb(0xff, 0xdf, 0xde);
            r2.FillGradientType = RangeGradientType.None;
            r2.Name = "cRpink";
            r2.StartValue = Convert.ToDouble(dtlimit.Rows[0]["value3"]);
            r2.StartWidth = 60f;
            this.gaugeContainer1.CircularGauges["Default"].Ranges.Add(r2);
            CircularRange r3 = new CircularRange();
            r3.DistanceFromScale = 11f;
            r3.EndValue = Convert.ToDouble(dtlimit.Rows[0]["value3"]);
            r3.EndWidth = 60f;
            r3.FillColor = Color.FromArgb(0xff, 0xff, 0);
            r3.FillGradientType = RangeGradientType.None;
            r3.Name = "cRyellow";
            r3.StartValue = Convert.ToDouble(dtlimit.Rows[0]["value2"]);
            r3.StartWidth = 60f;
            this.gaugeContainer1.CircularGauges["Default"].Ranges.Add(r3);
            CircularRange r4 = new CircularRange();
            r4.DistanceFromScale = 11f;
            r4.EndValue = Convert.ToDouble(dtlimit.Rows[0]["value2"]);
            r4.EndWidth = 60f;
            r4.FillColor = Color.FromArgb(0xff, 0xa6, 0);
            r4.FillGradientType = RangeGradientType.None;
            r4.Name = "cRorange";
            r4.StartValue = Convert.ToDouble(dtlimit.Rows[0]["value1"]);
            r4.StartWidth = 60f;
            this.gaugeContainer1.CircularGauges["Default"].Ranges.Add(r4);
            CircularRange r5 = new CircularRange();
            r5.DistanceFromScale = 11f;
            r5.EndValue = Convert.ToDouble(dtlimit.Rows[0]["value1"]);
            r5.EndWidth = 60f;
            r5.FillColor = Color.FromArgb(0xff, 0, 0);
            r5.FillGradientType = RangeGradientType.None;
            r5.Name = "cRRed";
            // Minimum is the 0 that setSigleScaleMaxAndMin sets, since both callers size the scale
            // before adding bands.
            r5.StartValue = this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum;
            r5.StartWidth = 60f;
            this.gaugeContainer1.CircularGauges["Default"].Ranges.Add(r5);
        }

        /// <summary>
        /// Mirror layout used when tend_up is "1": green sits at the bottom and the thresholds run
        /// downward from value1 to value4, so value4 is the lowest. The band starting at each
        /// present threshold takes its colour (value4 pink, value3 yellow, value2 orange, value1
        /// red) and runs up to the next present threshold or the scale Maximum. Below the lowest
        /// present threshold is green. Example: value4 20, value3 40, value2 60 and value1 80 on 0
        /// to 120 give green 0–20, pink 20–40, yellow 40–60, orange 60–80 and red 80–120. No wide
        /// bands follow in this direction.
        /// </summary>
        private void chartRangeMinToMax(DataTable dtlimit)
        {
            // Same presence flags as in chartRangeMaxToMin. dtlimit needs at least one row for
            // Rows[0], and both callers check the row count before calling.
            bool value1YN = dtlimit.Rows[0]["value1"] != DBNull.Value;
            bool value2YN = dtlimit.Rows[0]["value2"] != DBNull.Value;
            bool value3YN = dtlimit.Rows[0]["value3"] != DBNull.Value;
            bool value4YN = dtlimit.Rows[0]["value4"] != DBNull.Value;
            // Only value1 is present: green from Minimum up to value1, red from value1 up to
            // Maximum.
            if (((!value4YN && !value3YN) && !value2YN) && value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            // This negated form means value1 and value2 are present while value3 and value4 are
            // absent.
            if (!(((value4YN || value3YN) || !value2YN) || !value1YN))
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            // With value2 alone there is no red band, so orange reaches the scale Maximum.
            if (((!value4YN && !value3YN) && value2YN) && !value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRorange", Color.FromArgb(0xff, 0xa6, 0));
            }
            if (((!value4YN && value3YN) && value2YN) && value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            // value2 is absent, so yellow runs from value3 directly up to value1.
            if (((!value4YN && value3YN) && !value2YN) && value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            if (((!value4YN && value3YN) && !value2YN) && !value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRyellow", Color.FromArgb(0xff, 0xff, 0));
            }
            if (((!value4YN && value3YN) && value2YN) && !value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRorange", Color.FromArgb(0xff, 0xa6, 0));
            }
            // All four are present: five bands stacked from value4 at the bottom to value1 at the
            // top.
            if (((value4YN && value3YN) && value2YN) && value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            if (((value4YN && !value3YN) && value2YN) && value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRorange", Color.FromArgb(0xff, 0xa6, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            if (((value4YN && value3YN) && !value2YN) && value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            if (((value4YN && value3YN) && value2YN) && !value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRyellow", Color.FromArgb(0xff, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRorange", Color.FromArgb(0xff, 0xa6, 0));
            }
            // value2 and value1 are absent, so yellow is the top band and ends at Maximum.
            if (((value4YN && value3YN) && !value2YN) && !value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), Convert.ToDouble(dtlimit.Rows[0]["value3"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value3"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRyellow", Color.FromArgb(0xff, 0xff, 0));
            }
            if (((value4YN && !value3YN) && !value2YN) && value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), Convert.ToDouble(dtlimit.Rows[0]["value1"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value1"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRRed", Color.FromArgb(0xff, 0, 0));
            }
            if (((value4YN && !value3YN) && value2YN) && !value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), Convert.ToDouble(dtlimit.Rows[0]["value2"]), "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value2"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRorange", Color.FromArgb(0xff, 0xa6, 0));
            }
            // With value4 alone, green fills below it and pink everything above it.
            if (((value4YN && !value3YN) && !value2YN) && !value1YN)
            {
                this.AddRang(this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum, Convert.ToDouble(dtlimit.Rows[0]["value4"]), "cRgreen", Color.FromArgb(0, 0xff, 0));
                this.AddRang(Convert.ToDouble(dtlimit.Rows[0]["value4"]), this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum, "cRpink", Color.FromArgb(0xff, 0xdf, 0xde));
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base UserControl
        /// release its child panel and gauge.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the largest value of column 1 over all rows. Column 0 is skipped as a key or
        /// time column. For example, rows ("a", 3), ("b", 9), ("c", 4) give 9. At least one row
        /// and column 1 must exist.
        /// </summary>
        private double GetParmMax(DataTable dt)
        {
            double maxValue = Convert.ToDouble(dt.Rows[0][1]);
            // Row 0 seeds the maximum, so the scan starts at 1. A single row returns its own
            // value, and only a strictly larger value replaces the current one.
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                if (maxValue < Convert.ToDouble(dt.Rows[i][1]))
                {
                    maxValue = Convert.ToDouble(dt.Rows[i][1]);
                }
            }
            return maxValue;
        }

        /// <summary>
        /// Gives needle i and label i the same colour, and for counts 1 to 5 stacks the labels in
        /// one column beside the dial, starting at Y 25 and roughly 12 units apart. It looks them
        /// up by the names "0" to Count-1 that the build methods assign, so those needles and
        /// labels must exist before the call. Any count other than 1 to 6, including 0, changes
        /// nothing.
        /// </summary>
        private void ColorNeedles(int Count)
        {
            switch (Count)
            {
                // In cases 1 to 5 each index always gets the same colour, so needle 0 looks alike
                // whether one or five needles are shown.
                case 1:
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["0"].FillGradientEndColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.Labels["0"].TextColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.Labels["0"].Location.X = 100f;
                    this.gaugeContainer1.Labels["0"].Location.Y = 25f;
                    return;

                case 2:
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["0"].FillGradientEndColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["1"].FillGradientEndColor = Color.FromArgb(0, 0, 0);
                    this.gaugeContainer1.Labels["0"].TextColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.Labels["0"].Location.X = 100f;
                    this.gaugeContainer1.Labels["0"].Location.Y = 25f;
                    this.gaugeContainer1.Labels["1"].TextColor = Color.FromArgb(0, 0, 0);
                    this.gaugeContainer1.Labels["1"].Location.X = 100f;
                    this.gaugeContainer1.Labels["1"].Location.Y = 37f;
                    return;

                // With three labels the column moves to X 105 and the steps are Y 25, 38 and 50.
                case 3:
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["0"].FillGradientEndColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["1"].FillGradientEndColor = Color.FromArgb(0, 0, 0);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["2"].FillGradientEndColor = Color.FromArgb(0x99, 100, 0x8d);
                    this.gaugeContainer1.Labels["0"].TextColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.Labels["0"].Location.X = 105f;
                    this.gaugeContainer1.Labels["0"].Location.Y = 25f;
                    this.gaugeContainer1.Labels["1"].TextColor = Color.FromArgb(0, 0, 0);
                    this.gaugeContainer1.Labels["1"].Location.X = 105f;
                    this.gaugeContainer1.Labels["1"].Location.Y = 38f;
                    this.gaugeContainer1.Labels["2"].TextColor = Color.FromArgb(0x99, 100, 0x8d);
                    this.gaugeContainer1.Labels["2"].Location.X = 105f;
                    this.gaugeContainer1.Labels["2"].Location.Y = 50f;
                    return;

                case 4:
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["0"].FillGradientEndColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["1"].FillGradientEndColor = Color.FromArgb(0, 0, 0);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["2"].FillGradientEndColor = Color.FromArgb(0x99, 100, 0x8d);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["3"].FillGradientEndColor = Color.FromArgb(0x80, 0x80, 0xff);
                    this.gaugeContainer1.Labels["0"].TextColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.Labels["0"].Location.X = 100f;
                    this.gaugeContainer1.Labels["0"].Location.Y = 25f;
                    this.gaugeContainer1.Labels["1"].TextColor = Color.FromArgb(0, 0, 0);
                    this.gaugeContainer1.Labels["1"].Location.X = 100f;
                    this.gaugeContainer1.Labels["1"].Location.Y = 37f;
                    this.gaugeContainer1.Labels["2"].TextColor = Color.FromArgb(0x99, 100, 0x8d);
                    this.gaugeContainer1.Labels["2"].Location.X = 100f;
                    this.gaugeContainer1.Labels["2"].Location.Y = 49f;
                    this.gaugeContainer1.Labels["3"].TextColor = Color.FromArgb(0x80, 0x80, 0xff);
                    this.gaugeContainer1.Labels["3"].Location.X = 100f;
                    this.gaugeContainer1.Labels["3"].Location.Y = 61f;
                    return;

                case 5:
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["0"].FillGradientEndColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["1"].FillGradientEndColor = Color.FromArgb(0, 0, 0);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["2"].FillGradientEndColor = Color.FromArgb(0x99, 100, 0x8d);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["3"].FillGradientEndColor = Color.FromArgb(0x80, 0x80, 0xff);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers["4"].FillGradientEndColor = Color.FromArgb(0, 150, 0);
                    this.gaugeContainer1.Labels["0"].TextColor = Color.FromArgb(0, 0x69, 0x9f);
                    this.gaugeContainer1.Labels["0"].Location.X = 100f;
                    this.gaugeContainer1.Labels["0"].Location.Y = 25f;
                    this.gaugeContainer1.Labels["1"].TextColor = Color.FromArgb(0, 0, 0);
                    this.gaugeContainer1.Labels["1"].Location.X = 100f;
                    this.gaugeContainer1.Labels["1"].Location.Y = 37f;
                    this.gaugeContainer1.Labels["2"].TextColor = Color.FromArgb(0x99, 100, 0x8d);
                    this.gaugeContainer1.Labels["2"].Location.X = 100f;
                    this.gaugeContainer1.Labels["2"].Location.Y = 49f;
                    this.gaugeContainer1.Labels["3"].TextColor = Color.FromArgb(0x80, 0x80, 0xff);
                    this.gaugeContainer1.Labels["3"].Location.X = 100f;
                    this.gaugeContainer1.Labels["3"].Location.Y = 61f;
                    this.gaugeContainer1.Labels["4"].TextColor = Color.FromArgb(0, 150, 0);
                    this.gaugeContainer1.Labels["4"].Location.X = 100f;
                    this.gaugeContainer1.Labels["4"].Location.Y = 73f;
                    return;

                // Case 6 addresses pointers by boxed integers instead of the string names, and it
                // sets only the six needle colours while leaving every label untouched.
                case 6:
                    this.gaugeContainer1.CircularGauges["Default"].Pointers[(object)0].FillGradientEndColor = Color.Brown;
                    this.gaugeContainer1.CircularGauges["Default"].Pointers[(object)1].FillGradientEndColor = Color.Black;
                    this.gaugeContainer1.CircularGauges["Default"].Pointers[(object)2].FillGradientEndColor = Color.Red;
                    this.gaugeContainer1.CircularGauges["Default"].Pointers[(object)3].FillGradientEndColor = Color.RoyalBlue;
                    this.gaugeContainer1.CircularGauges["Default"].Pointers[(object)4].FillGradientEndColor = Color.LimeGreen;
                    this.gaugeContainer1.CircularGauges["Default"].Pointers[(object)5].FillGradientEndColor = Color.Gold;
                    return;
            }
        }

        /// <summary>
        /// Builds the dial for readings over time. Column 0 of dt holds a timestamp and column 1
        /// the value. Each row gets one needle and one label, both named by the row index, so
        /// ColorNeedles can find them. If dt is empty, only the caption changes.
        /// </summary>
        public Panel getChart(DataTable dt, DataTable dtlimit, MonitorParamEntry monitorParamEntry)
        {
            // The caption is followed by the unit in parentheses; caption Load and unit % give
            // "Load(%)".
            this.gaugeContainer1.Labels["indexName"].Text = monitorParamEntry.Caption + "(" + monitorParamEntry.Unit + ")";
            this.gaugeContainer1.Labels["indexName"].ToolTip = monitorParamEntry.Caption + "(" + monitorParamEntry.Unit + ")";
            if (dt.Rows.Count > 0)
            {
                // The largest reading is passed as max and the last row's as min, so every needle
                // fits on the scale.
                this.setSigleScaleMaxAndMin(this.GetParmMax(dt), Convert.ToDouble(dt.Rows[dt.Rows.Count - 1][1]), dtlimit);
                // Reused for each row's time text before it is trimmed.
                string index = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CircularPointer tirNeedOne = new CircularPointer();
                    tirNeedOne.Name = Convert.ToString(i);
                    // Column 1 of every row must convert to a double, as GetParmMax also requires.
                    tirNeedOne.Value = Convert.ToDouble(dt.Rows[i][1]);
                    this.gaugeContainer1.CircularGauges["Default"].Pointers.Add(tirNeedOne);
                    GaugeLabel labelCircular = new GaugeLabel();
                    labelCircular.BackColor = Color.Empty;
                    labelCircular.BackGradientEndColor = Color.Empty;
                    labelCircular.Name = Convert.ToString(i);
                    labelCircular.Parent = "CircularGauges.Default";
                    labelCircular.Size.Height = 10f;
                    labelCircular.Size.Width = 46f;
                    labelCircular.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Bold, GraphicsUnit.Point, 1, true);
                    labelCircular.ResizeMode = ResizeMode.AutoFit;
                    // The timestamp is reduced to its time of day and cut at the last colon, so
                    // 14:05:30 becomes the label "14:05". Fractional seconds are dropped as well,
                    // since they follow that colon.
                    index = Convert.ToDateTime(dt.Rows[i][0].ToString()).TimeOfDay.ToString();
                    labelCircular.Text = index.Substring(0, index.LastIndexOf(":"));
                    labelCircular.ToolTip = labelCircular.Text;
                    this.gaugeContainer1.Labels.Add(labelCircular);
                }
                // With more than six rows ColorNeedles matches no case, so the needles keep their
                // default colours.
                this.ColorNeedles(dt.Rows.Count);
                // Bands are drawn only when a limit row exists. tend_up exactly "1" picks the
                // mirror layout and returns at once, and any other value, including a missing one,
                // picks chartRangeMaxToMin.
                if (dtlimit.Rows.Count > 0)
                {
                    if (dtlimit.Rows[0]["tend_up"].ToString() == "1")
                    {
                        this.chartRangeMinToMax(dtlimit);
                        return this.panel1;
                    }
                    this.chartRangeMaxToMin(dtlimit);
                }
            }
            return this.panel1;
        }

        /// <summary>
        /// Builds a dial comparing one parameter across objects. Each hsObjects key is used as a
        /// DataTable.Select filter on dt. For each key with a match, the first matching row's
        /// column named monitorParamEntry.Name becomes a needle, labelled with that entry's value.
        /// Needles are numbered in match order, so keys without a match leave no gap in the names
        /// "0", "1" and so on. Hashtable enumeration order is unspecified, and it decides which
        /// object gets which colour.
        /// </summary>
        public Panel getCompareChart(DataTable dt, DataTable dtlimit, MonitorParamEntry monitorParamEntry, System.Collections.Hashtable hsObjects)
        {
            this.gaugeContainer1.Labels["indexName"].Text = monitorParamEntry.Caption.ToString() + "(" + monitorParamEntry.Unit + ")";
            this.gaugeContainer1.Labels["indexName"].ToolTip = monitorParamEntry.Caption.ToString() + "(" + monitorParamEntry.Unit + ")";
            if (dt.Rows.Count > 0)
            {
                double maxValue = this.GetParmMax(dt);
                // The scale spans 0 to the largest value of all rows, so every compared needle
                // fits on the dial.
                this.setSigleScaleMaxAndMin(maxValue, 0.0, dtlimit);
                // Holds the 1-based number of the needle about to be added, and rises only when a
                // key matches.
                int count = 1;
                foreach (System.Collections.DictionaryEntry entry in hsObjects)
                {
                    // A key that is not a valid filter expression makes Select throw, which ends
                    // the whole build.
                    DataRow[] rows = dt.Select(entry.Key.ToString());
                    if (rows.Length > 0)
                    {
                        CircularPointer tirNeedOne = new CircularPointer();
                        tirNeedOne.Name = Convert.ToString(count - 1);
                        tirNeedOne.Value = Convert.ToDouble(rows[0][monitorParamEntry.Name]);
                        this.gaugeContainer1.CircularGauges["Default"].Pointers.Add(tirNeedOne);
                        GaugeLabel labelCircular = new GaugeLabel();
                        labelCircular.BackColor = Color.Empty;
                        labelCircular.BackGradientEndColor = Color.Empty;
                        labelCircular.Name = Convert.ToString(count - 1);
                        labelCircular.Parent = "CircularGauges.Default";
                        labelCircular.Size.Height = 10f;
                        labelCircular.Size.Width = 46f;
                        labelCircular.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Bold, GraphicsUnit.Point, 1, true);
                        labelCircular.ResizeMode = ResizeMode.AutoFit;
                        labelCircular.Text = entry.Value.ToString();
                        labelCircular.ToolTip = entry.Value.ToString();
                        this.gaugeContainer1.Labels.Add(labelCircular);
                        // Runs after every match with the running count, so the last call, made
                        // with the final count, is the one that colours all needles.
                        this.ColorNeedles(count);
                        // The direction is chosen by the same rule as in getChart: tend_up exactly
                        // "1" gives the mirror layout.
                        if (dtlimit.Rows.Count > 0) {
                            if (dtlimit.Rows[0]["tend_up"].ToString() == "1") {
                                this.chartRangeMinToMax(dtlimit);
                            }
                            else {
                                this.chartRangeMaxToMin(dtlimit);
                            }
                        }
                        count++;
                    }
                }
            }
            return this.panel1;
        }

        /// <summary>
        /// Returns the threshold that tops the band layout. With tend_up "1" that is the first of
        /// value1, value2 and value3 that is present and non-zero, else value4. Otherwise it is the
        /// first of value4, value3 and value2 that is present and non-zero, else value1. A zero
        /// counts as missing here, unlike in the band methods. Example: tend_up "1", value1
        /// missing, value2 0 and value3 50 give 50.
        /// </summary>
        private double getlimitMax(DataTable dtlimit)
        {
            double max;
            if (dtlimit.Rows[0]["tend_up"].ToString() == "1")
            {
                if ((dtlimit.Rows[0]["value1"] == DBNull.Value) || (Convert.ToDouble(dtlimit.Rows[0]["value1"]) == Convert.ToDouble(0)))
                {
                    if ((dtlimit.Rows[0]["value2"] == DBNull.Value) || (Convert.ToDouble(dtlimit.Rows[0]["value2"]) == Convert.ToDouble(0)))
                    {
                        if ((dtlimit.Rows[0]["value3"] == DBNull.Value) || (Convert.ToDouble(dtlimit.Rows[0]["value3"]) == Convert.ToDouble(0)))
                        {
                            max = Convert.ToDouble(dtlimit.Rows[0]["value4"]);
                        }
                        else
                        {
                            max = Convert.ToDouble(dtlimit.Rows[0]["value3"]);
                        }
                    }
                    else
                    {
                        max = Convert.ToDouble(dtlimit.Rows[0]["value2"]);
                    }
                }
                else
                {
                    max = Convert.ToDouble(dtlimit.Rows[0]["value1"]);
                }
            }
            else if ((dtlimit.Rows[0]["value4"] == DBNull.Value) || (Convert.ToDouble(dtlimit.Rows[0]["value4"]) == Convert.ToDouble(0)))
            {
                if ((dtlimit.Rows[0]["value3"] == DBNull.Value) || (Convert.ToDouble(dtlimit.Rows[0]["value3"]) == Convert.ToDouble(0)))
                {
                    if ((dtlimit.Rows[0]["value2"] == DBNull.Value) || (Convert.ToDouble(dtlimit.Rows[0]["value2"]) == Convert.ToDouble(0)))
                    {
                        max = Convert.ToDouble(dtlimit.Rows[0]["value1"]);
                    }
                    else
                    {
                        max = Convert.ToDouble(dtlimit.Rows[0]["value2"]);
                    }
                }
                else
                {
                    max = Convert.ToDouble(dtlimit.Rows[0]["value3"]);
                }
            }
            else
            {
                max = Convert.ToDouble(dtlimit.Rows[0]["value4"]);
            }
            return max;
        }

        /// <summary>
        /// Builds the fixed layout: a filled panel holding the gauge container, one circular gauge
        /// "Default" and its scale "Default" sweeping 260 degrees from a start angle of 50, the
        /// caption label "indexName" parented to that gauge, and an input value "Default". Every
        /// lookup elsewhere in the class depends on these names.
        /// </summary>
        private void InitializeComponent()
        {
            CircularGauge circularGauge1 = new CircularGauge();
            CircularScale circularScale1 = new CircularScale();
            GaugeLabel circularGaugeLabel4 = new GaugeLabel();
            InputValue inputValue1 = new InputValue();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.gaugeContainer1 = new GaugeContainer();
            ((ISupportInitialize)this.panel1).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.gaugeContainer1).BeginInit();
            base.SuspendLayout();
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.panel1.Controls.Add(this.gaugeContainer1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(200, 130);
            this.panel1.TabIndex = 1;
            this.gaugeContainer1.AutoLayout = false;
            this.gaugeContainer1.BackColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.gaugeContainer1.BackFrame.Shape = BackFrameShape.Rectangular;
            this.gaugeContainer1.BackFrame.Style = BackFrameStyle.None;
            circularGauge1.BackFrame.BackColor = Color.FromArgb(0xb3, 0xe0, 0xff);
            circularGauge1.BackFrame.BackGradientType = GradientType.None;
            circularGauge1.BackFrame.FrameWidth = 15f;
            circularGauge1.BackFrame.Shape = BackFrameShape.AutoShape;
            circularGauge1.BackFrame.Style = BackFrameStyle.Edged;
            circularGauge1.Location.X = -11.11111f;
            circularGauge1.Location.Y = 8.496732f;
            circularGauge1.Name = "Default";
            circularGauge1.PivotPoint.X = 50f;
            circularGauge1.PivotPoint.Y = 50f;
            circularScale1.BorderWidth = 1;
            circularScale1.LabelStyle.Font = new Font("Microsoft Sans Serif", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
            circularScale1.LabelStyle.Placement = Placement.Cross;
            circularScale1.MajorTickMark.GradientDensity = 10f;
            circularScale1.Name = "Default";
            circularScale1.Radius = 35.96899f;
            circularScale1.StartAngle = 50;
            circularScale1.SweepAngle = 260f;
            circularGauge1.Scales.Add(circularScale1);
            circularGauge1.Size.Height = 100f;
            circularGauge1.Size.Width = 100f;
            this.gaugeContainer1.CircularGauges.Add(circularGauge1);
            this.gaugeContainer1.Dock = DockStyle.Fill;
            circularGaugeLabel4.BackColor = Color.Empty;
            circularGaugeLabel4.BackGradientEndColor = Color.Empty;
            circularGaugeLabel4.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Bold, GraphicsUnit.Point, 1, true);
            circularGaugeLabel4.Location.X = 98.79518f;
            circularGaugeLabel4.Location.Y = -7f;
            circularGaugeLabel4.Name = "indexName";
            circularGaugeLabel4.Parent = "CircularGauges.Default";
            circularGaugeLabel4.ResizeMode = ResizeMode.AutoFit;
            circularGaugeLabel4.Size.Height = 30f;
            circularGaugeLabel4.Size.Width = 46f;
            circularGaugeLabel4.Text = "所有端口流入包数（个）";
            circularGaugeLabel4.ToolTip = "gsdfgdfgfdg";
            this.gaugeContainer1.Labels.Add(circularGaugeLabel4);
            this.gaugeContainer1.Location = new Point(2, 2);
            this.gaugeContainer1.Name = "gaugeContainer1";
            this.gaugeContainer1.Size = new Size(0xc4, 0x7e);
            this.gaugeContainer1.TabIndex = 1;
            inputValue1.Name = "Default";
            this.gaugeContainer1.Values.Add(inputValue1);
            base.Controls.Add(this.panel1);
            base.Name = "Gauguchart";
            base.Size = new Size(200, 130);
            ((ISupportInitialize)this.panel1).EndInit();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.gaugeContainer1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Sizes the one scale that the needles and bands share, and always resets Minimum to 0
        /// first. With a limit row, Maximum becomes 1.2 times the larger of max and getlimitMax,
        /// and min is unused. A limit of 80 with readings up to 50 gives 96, and readings up to 100
        /// give 120. Without a limit row, min only decides between the cases below.
        /// </summary>
        private void setSigleScaleMaxAndMin(double max, double min, DataTable dtlimit)
        {
            this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum = 0.0;
            if (dtlimit.Rows.Count > 0)
            {
                double ylmax = this.getlimitMax(dtlimit);
                // Only the Maximum assignments sit inside the try, because getlimitMax runs before
                // it, so any failure there reaches the caller. A failure inside is shown in a
                // message box and the method returns.
                try
                {
                    // A tie falls through to max, which gives the same result.
                    if (ylmax > max)
                    {
                        this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum = ylmax * 1.2;
                        return;
                    }
                    this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum = max * 1.2;
                    return;
                }
                catch (Exception ex)
                {
                    MetarMessageBox.Show(ex.Message);
                    return;
                }
            }
            // In getChart, max equals min when the last row holds the largest reading. In
            // getCompareChart min is 0, so they are equal only when max is 0.
            if (max == min)
            {
                // When the value is zero the scale falls back to 0 to 100, so the dial still has a
                // usable range.
                if (max == Convert.ToDouble(0))
                {
                    this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum = 100.0;
                    this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Minimum = 0.0;
                }
                else
                {
                    // Doubling puts the single value at mid-scale; 35 gives a scale of 0 to 70.
                    this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum = max * 2.0;
                }
            }
            else
            {
                // Otherwise the largest value is used as the maximum as it stands, without
                // headroom.
                this.gaugeContainer1.CircularGauges["Default"].Scales["Default"].Maximum = max;
            }
        }
    }
}
