/*
 * Binds one collection to a Telerik report, its graph and its two tables, and defines a row type
 * whose sixteen read-only values come from an eight-by-two array of doubles. The array has one row
 * per channel and one column per run. Setting Data on the report gives the same collection to all
 * four data sources.
 */
namespace LORLEDOR.LS20.Reports;
using System;
using System.Collections;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

public partial class RunToRunReport : Report
{
    /// <summary>
    /// Write-only: with no getter, the bound collection can't be read back through this property.
    /// </summary>
    public IEnumerable Data
    {
        set
        {
            this.DataSource = value;

            this.Graph.DataSource = value;

            this.table1.DataSource = value;

            this.table2.DataSource = value;
        }
    }
}

public class RunToRunSampleBar
{
    /// <summary>
    /// The row index is the channel number minus one; column 0 is run A and column 1 is run B. With
    /// the default array this returns 50 and Channel1DataRunB returns 45.
    /// </summary>
    public double Channel1DataRunA
    {
        get
        {
            return this.Data[0, 0];
        }
    }
    public double Channel1DataRunB
    {
        get
        {
            return this.Data[0, 1];
        }
    }

    public double Channel2DataRunA
    {
        get
        {
            return this.Data[1, 0];
        }
    }

    public double Channel2DataRunB
    {
        get
        {
            return this.Data[1, 1];
        }
    }

    public double Channel3DataRunA
    {
        get
        {
            return this.Data[2, 0];
        }
    }

    public double Channel3DataRunB
    {
        get
        {
            return this.Data[2, 1];
        }
    }

    public double Channel4DataRunA
    {
        get
        {
            return this.Data[3, 0];
        }
    }

    public double Channel4DataRunB
    {
        get
        {
            return this.Data[3, 1];
        }
    }

    public double Channel5DataRunA
    {
        get
        {
            return this.Data[4, 0];
        }
    }

    public double Channel5DataRunB
    {
        get
        {
            return this.Data[4, 1];
        }
    }

    public double Channel6DataRunA
    {
        get
        {
            return this.Data[5, 0];
        }
    }

    public double Channel6DataRunB
    {
        get
        {
            return this.Data[5, 1];
        }
    }

    public double Channel7DataRunA
    {
        get
        {
            return this.Data[6, 0];
        }
    }

    public double Channel7DataRunB
    {
        get
        {
            return this.Data[6, 1];
        }
    }

    public double Channel8DataRunA
    {
        get
        {
            return this.Data[7, 0];
        }
    }

    /// <summary>
    /// Last row, index 7, which holds 23 and 13 by default.
    /// </summary>
    public double Channel8DataRunB
    {
        get
        {
            return this.Data[7, 1];
        }
    }

    public DateTime RunATimestamp { get; set; }

    public DateTime RunBTimestamp { get; set; }

    public string RunTypeA { get; set; }

    public string RunTypeB { get; set; }

    /// <summary>
    /// The default fills all sixteen cells, so every getter works without setting Data. An array
    /// smaller than eight by two makes the matching getters throw IndexOutOfRangeException, and a
    /// null array makes them throw NullReferenceException.
    /// </summary>
    public double[,] Data { get; set; } = new double[,]
{
            {50,45 },
            {41,33 },
            {38,36 },
            {29,25 },
            {20,23 },
            {18,17 },
            {19,35 },
            {23,13 }
};
}
