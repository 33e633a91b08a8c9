/*
 * Presents the rows of a DataTable as a read-only, non-generic IList whose elements are
 * ReportLoggerItem2 objects built from each row on demand. Only Count, IsReadOnly, enumeration and
 * the indexer getter return results; every other member throws NotSupportedException. Each read
 * creates a new wrapper, so reading the same index twice gives two distinct objects over the same
 * row.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Data;

namespace Obbera.Page
{
  public class ReportItemList : IList
  {
    /// <summary>
    /// Only the table reference is stored, so rows added to the table later are seen by Count,
    /// enumeration and the indexer.
    /// </summary>
    private DataTable _table;

    public ReportItemList(DataTable table)
    {
      _table = table;
    }

    public void RemoveAt(int index)
    {
      throw new NotSupportedException();
    }

    public void Clear()
    {
      throw new NotSupportedException();
    }

    public int Count
    {
      get
      {
        return _table.Rows.Count;
      }
    }

    public bool IsReadOnly
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// The loop is lazy: each row is wrapped only when the caller advances the enumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
      foreach (DataRow row in _table.Rows)
      {
        yield return new ReportLoggerItem2(row);
      }
    }

    public int Add(object value)
    {
      throw new NotSupportedException();
    }

    public bool Contains(object value)
    {
      throw new NotSupportedException();
    }

    public int IndexOf(object value)
    {
      throw new NotSupportedException();
    }

    public void Insert(int index, object value)
    {
      throw new NotSupportedException();
    }

    public bool IsFixedSize
    {
      get { throw new NotSupportedException(); }
    }

    public void Remove(object value)
    {
      throw new NotSupportedException();
    }

    object IList.this[int index]
    {
      get
      {
        // The index goes straight to Rows, which does the bounds check.
        return new ReportLoggerItem2(_table.Rows[index]);
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    public void CopyTo(Array array, int index)
    {
      throw new NotSupportedException();
    }

    public bool IsSynchronized
    {
      get { throw new NotSupportedException(); }
    }

    public object SyncRoot
    {
      get { throw new NotSupportedException(); }
    }

  }
}
