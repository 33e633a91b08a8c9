/*
 * Exposes one DataRow as typed properties: column 0 as an int ID, column 1 as a DateTime, and
 * columns 2 to 5 as four ObberaDouble channels. The column count is fixed when the object is
 * built, and a channel past the row's width reads as an ObberaDouble wrapping NaN. Every other
 * read goes to the row each time. Reading ID also writes its value to the Windows debug output.
 */
using System;

using System.Data;

namespace Obbera.Page
{
  public class ReportLoggerItem2
  {

        /// <summary>
        /// Declares the kernel32 OutputDebugString function, so this call works only on Windows.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        private static extern void OutputDebugString(string lpOutputString);

    private DataRow _row;
    private int _columnCount;

    public ReportLoggerItem2(DataRow row)
    {
      _row = row;
      // With a 4-column row this is 4, so Channel1 and Channel2 read columns 2 and 3, while
      // Channel3 and Channel4 return NaN.
      _columnCount = row.ItemArray.Length;
    }
    
    public int ID
    {
      get
      {
        // This cast unboxes, so a column 0 value that is not a boxed int, such as DBNull, throws
        // InvalidCastException.
        OutputDebugString(((int)_row[0]).ToString());

        return (int)_row[0];
      }
    }

    public DateTime Date
    {
      get
      {
        return (DateTime)_row[1];
      }
    }

    public Obbera.Model.ObberaDouble Channel1
    {
      get
      {
        // Each channel's limit is its column index plus one.
        if (_columnCount >= 3)
        {
          // The cast from object applies no user-defined conversion, so a DBNull or a plain double
          // in this cell throws InvalidCastException.
          return (Obbera.Model.ObberaDouble)_row[2];
        }
        else
        {
          return new Obbera.Model.ObberaDouble(double.NaN);
        }
      }
    }
    
    public Obbera.Model.ObberaDouble Channel2
    {
      get
      {
        if (_columnCount >= 4)
        {
          return (Obbera.Model.ObberaDouble)_row[3];
        }
        else
        {
          return new Obbera.Model.ObberaDouble(double.NaN);
        }
      }
    }

    public Obbera.Model.ObberaDouble Channel3
    {
      get
      {
        if (_columnCount >= 5)
        {
          return (Obbera.Model.ObberaDouble)_row[4];
        }
        else
        {
          return new Obbera.Model.ObberaDouble(double.NaN);
        }
      }
    }
    
    public Obbera.Model.ObberaDouble Channel4
    {
      get
      {
        if (_columnCount >= 6)
        {
          return (Obbera.Model.ObberaDouble)_row[5];
        }
        else
        {
          return new Obbera.Model.ObberaDouble(double.NaN);
        }
      }
    }

  }
}
