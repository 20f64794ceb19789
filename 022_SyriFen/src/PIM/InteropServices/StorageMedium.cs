/*
 * Wraps an OLE STGMEDIUM so its native storage is released at most once, by either an explicit
 * Dispose or the finalizer; Data and MediumType read directly from the wrapped struct.
 */
using System;
using SyriFen.PIM.InteropServices;
using SyriFen.PIM.InteropServices.Ole;

namespace SyriFen.PIM.InteropServices
{
  public class StorageMedium : IDisposable
  {
    /// <summary>
    /// Starts at 0 and is swapped to 1 by the first Dispose; only the call that reads back 0
    /// releases the medium.
    /// </summary>
    private int disposed = 0;
    private SyriFen.PIM.InteropServices.Ole.STGMEDIUM medium;

    public StorageMedium(SyriFen.PIM.InteropServices.Ole.STGMEDIUM medium)
    {
      this.medium = medium;
    }

    public IntPtr Data
    {
      get { return medium.Data; }
    }
    public SyriFen.PIM.InteropServices.Ole.MediumType MediumType
    {
      get { return medium.MediumType; }
    }

    #region IDisposable Members

    public void Dispose()
    {
      //Called from destructor thread or client thread.  Make thread safe
      if ( System.Threading.Interlocked.Exchange(ref disposed, 1) <= 0 )
        NativeTools.Release(ref this.medium);
    }

    ~StorageMedium()
    {
      Dispose();
    }

    #endregion
  }
}
