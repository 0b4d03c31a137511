/*
 * Owns a native CPropWrap pointer, which Close and Dispose both pass to Module1.dat with 1 and
 * then null. A one-argument Read forwards to the overload taking FilterMode.Filter_iFilter.
 */
using System;
using System.Runtime.InteropServices;

unsafe public partial class IFilterPropertyMgr : IDisposable
{
    private CPropWrap* m_pw;
    private string m_blockInfoPath;

    private void ReleaseNativeWrapper()
    {
        if (m_pw != null)
        {
            Module1.dat(m_pw, 1);
            // Nulling the pointer makes later Close or Dispose calls skip the release.
            m_pw = null;
        }
    }

    public int Read(string fileName)
    {
        return Read(fileName, FilterMode.Filter_iFilter);
    }

    public void SetDWGBlockInfoDirectory(string blockInfoPath)
    {
        m_blockInfoPath = blockInfoPath;
    }

    public void Close()
    {
        if (m_pw != null)
        {
            Module1.dat(m_pw, 1);
            m_pw = null;
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // A call with false leaves the pointer unreleased.
        if (disposing)
        {
            ReleaseNativeWrapper();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
