/*
 * Wraps native license objects for .NET callers by holding typed pointers into native memory. The
 * license and list wrappers build their native objects in place, using operator_new and then a
 * construct call, and each owns what it builds. Dispose(true) tears an owned object down with
 * destruct and then operator_delete. The manager wrapper only stores the pointer returned by
 * GetLicenseManager and releases nothing. License accessors forward to native getters and setters:
 * strings are converted to ANSI on the way in, and native sbyte text is read back into managed
 * strings. GetNativeObject exposes the raw pointer for passing to other native calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vector.PoolLicenseManagerDotNet
{
  public partial class SoftwareLicenseWrapper : IDisposable
  {
    /// <summary>
    /// Owned by this wrapper and released in DeleteLicense; it is null if operator_new returned
    /// null.
    /// </summary>
    unsafe SoftwareLicense* mpSoftwareLicense;
    int mNumberOfReqLics;
    int mNumberOfAltLics;
    int mNumberOfAltVers;

    /// <summary>
    /// The 88 bytes requested here match the Size=88 declared for SoftwareLicense, so the native
    /// license is built in place in this buffer.
    /// </summary>
    unsafe public SoftwareLicenseWrapper()
    {
      SoftwareLicense* pTempLicense = (SoftwareLicense*)NativeMethods.operator_new(88ul);
      // Stays false only if the construct call throws, so the finally block frees the raw buffer
      // and the exception still propagates.
      bool bConstructed = false;
      SoftwareLicense* pTempStored;
      try
      {
        if (pTempLicense != null)
        {
          // The native constructor runs on the buffer allocated above, and its returned pointer is
          // the one stored.
          pTempStored = NativeMethods.SoftwareLicense__construct(pTempLicense);
          bConstructed = true;
        }
        else
        {
          // With a null allocation the wrapper stores null, and DeleteLicense then skips both
          // destruct and delete.
          pTempStored = null;
          bConstructed = true;
        }
      }
      finally
      {
        if (!bConstructed)
          NativeMethods.operator_delete(pTempLicense);
      }
      // Assigned only after the try block completes, so a construct that throws leaves the field
      // unset.
      this.mpSoftwareLicense = pTempStored;
    }

    /// <summary>
    /// The wrapper still owns this pointer, so callers must not destruct or delete it, and it no
    /// longer points at a live object after Dispose.
    /// </summary>
    public unsafe SoftwareLicense* GetNativeObject() {
      return mpSoftwareLicense;
    }

    public unsafe void SetLicenseName(string name)
    {
      // Copies the text into unmanaged HGlobal memory as a null-terminated ANSI string, which is
      // then passed as an sbyte pointer.
      IntPtr unmanagedLicName = Marshal.StringToHGlobalAnsi(name);
      NativeMethods.SoftwareLicense__setLicenseName(mpSoftwareLicense, (sbyte*)unmanagedLicName.ToPointer());
    }

    public unsafe string GetLicenseName()
    {
      // Builds a managed string from the native characters, reading up to the first zero byte.
      return new string(NativeMethods.SoftwareLicense__getLicenseName(mpSoftwareLicense));
    }

    public unsafe void SetDisplayName(string name)
    {
      IntPtr unmanagedLicName = Marshal.StringToHGlobalAnsi(name);
      NativeMethods.SoftwareLicense__setDisplayName(mpSoftwareLicense, (sbyte*)unmanagedLicName.ToPointer());
    }

    public unsafe string GetDisplayName()
    {
      return new string(NativeMethods.SoftwareLicense__getDisplayName(mpSoftwareLicense));
    }

    public unsafe void SetVersion(string version)
    {
      IntPtr unmanagedLicVer = Marshal.StringToHGlobalAnsi(version);
      NativeMethods.SoftwareLicense__setVersion(mpSoftwareLicense, (sbyte*)unmanagedLicVer.ToPointer());
    }

    public unsafe string GetVersion()
    {
      return new string(NativeMethods.SoftwareLicense__getVersion(mpSoftwareLicense));
    }

    unsafe public void SetIsMainLicense([MarshalAs(UnmanagedType.U1)] bool flag)
    {
      NativeMethods.SoftwareLicense__setIsMainLicense(mpSoftwareLicense, flag);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public bool IsMainLicense()
    {
      return NativeMethods.SoftwareLicense__isMainLicense(mpSoftwareLicense);
    }

    unsafe public void SetIsVersionLicense([MarshalAs(UnmanagedType.U1)] bool flag)
    {
      NativeMethods.SoftwareLicense__setIsVersionLicense(mpSoftwareLicense, flag);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public bool IsVersionLicense()
    {
      return NativeMethods.SoftwareLicense__isVersionLicense(mpSoftwareLicense);
    }

    unsafe public void SetLicenseAvailable([MarshalAs(UnmanagedType.U1)] bool flag)
    {
      NativeMethods.SoftwareLicense__setLicenseAvailable(mpSoftwareLicense, flag);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public bool IsLicenseAvailable()
    {
      return NativeMethods.SoftwareLicense__isLicenseAvailable(mpSoftwareLicense);
    }

    private unsafe void DeleteLicense()
    {
      // The null check covers a wrapper whose allocation failed. Destruct must run before
      // operator_delete, because delete only returns the memory.
      SoftwareLicense* tempLicense = this.mpSoftwareLicense;
      if (tempLicense != null)
      {
        NativeMethods.SoftwareLicense__destruct(tempLicense);
        NativeMethods.operator_delete(tempLicense);
      }
    }

    /// <summary>
    /// Native memory is released only on the disposing path.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        DeleteLicense();
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  public class SoftwareLicenseListWrapper : IDisposable
  {
    unsafe SoftwareLicenseList* mpLicenseList;

    /// <summary>
    /// Gives this wrapper its own native copy of otherList's list. If otherList is null, reading
    /// its field throws inside the try, so the buffer is deleted and the exception propagates.
    /// </summary>
    unsafe public SoftwareLicenseListWrapper(SoftwareLicenseListWrapper otherList)
    {
      // Sixteen bytes is the Size declared for SoftwareLicenseList.
      SoftwareLicenseList* pTempLicenseList = (SoftwareLicenseList*)NativeMethods.operator_new(16ul);
      bool bConstructed = false;
      SoftwareLicenseList* pTempStored3;
      try
      {
        if (pTempLicenseList != null)
        {
          pTempStored3 = NativeMethods.SoftwareLicenseList__construct(pTempLicenseList, otherList.mpLicenseList);
          bConstructed = true;
        }
        else
        {
          pTempStored3 = null;
          bConstructed = true;
        }
      }
      finally
      {
        if (!bConstructed)
          NativeMethods.operator_delete(pTempLicenseList);
      }
      this.mpLicenseList = pTempStored3;

    }

    unsafe public SoftwareLicenseListWrapper()
    {
      SoftwareLicenseList* pTempLicenseList = (SoftwareLicenseList*)NativeMethods.operator_new(16ul);
      bool bConstructed = false;
      SoftwareLicenseList* pTempStored2;
      try
      {
        if (pTempLicenseList != null)
        {
          pTempStored2 = NativeMethods.SoftwareLicenseList__construct(pTempLicenseList);
          bConstructed = true;
        }
        else
        {
          pTempStored2 = null;
          bConstructed = true;
        }
      }
      finally
      {
        if (!bConstructed)
          NativeMethods.operator_delete(pTempLicenseList);
      }
      this.mpLicenseList = pTempStored2;

    }

    /// <summary>
    /// Mirrors DeleteLicense: destruct first, then free the memory.
    /// </summary>
    private unsafe void DeleteLicenseList()
    {
      SoftwareLicenseList* tempLicenseList = this.mpLicenseList;
      if (tempLicenseList != null)
      {
        NativeMethods.SoftwareLicenseList__destruct(tempLicenseList);
        NativeMethods.operator_delete(tempLicenseList);
      }

    }

    /// <summary>
    /// C# cannot overload assignment, so this method must be called explicitly; a plain assignment
    /// between variables only copies the managed reference.
    /// </summary>
    [SpecialName]
    unsafe public SoftwareLicenseListWrapper op_Assign(SoftwareLicenseListWrapper otherList)
    {
      // Same pattern as the constructors: the buffer is deleted only if construction throws. The
      // copy is made before the old list is freed, so assigning a wrapper to itself copies from a
      // live list, and a copy that throws leaves the old list in place.
      SoftwareLicenseList* pTempLicenseList = (SoftwareLicenseList*)NativeMethods.operator_new(16ul);
      bool bConstructed = false;
      SoftwareLicenseList* pTempStored2;
      try
      {
        if (pTempLicenseList != null)
        {
          pTempStored2 = NativeMethods.SoftwareLicenseList__construct(pTempLicenseList, otherList.mpLicenseList);
          bConstructed = true;
        }
        else
        {
          pTempStored2 = null;
          bConstructed = true;
        }
      }
      finally
      {
        if (!bConstructed)
          NativeMethods.operator_delete(pTempLicenseList);
      }

      // The old list is freed only once the copy exists, so every wrapper keeps a live list at
      // each point.
      SoftwareLicenseList* pOldList = this.mpLicenseList;
      if (pOldList != null)
      {
        NativeMethods.SoftwareLicenseList__destruct(pOldList);
        NativeMethods.operator_delete(pOldList);
      }
      this.mpLicenseList = pTempStored2;


      // Returns this wrapper so that calls can be chained.
      return this;
    }

    public unsafe SoftwareLicenseList* GetNativeObject() {
      return mpLicenseList;
    }

    /// <summary>
    /// Forwards to the native list and returns its element count as an int.
    /// </summary>
    unsafe public int Size()
    {
      return NativeMethods.SoftwareLicenseList__size(mpLicenseList);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        DeleteLicenseList();
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  public class PoolLicenseManagerWrapper : IDisposable
  {
    /// <summary>
    /// Obtained from GetLicenseManager rather than allocated here, so this wrapper never destructs
    /// or deletes it.
    /// </summary>
    unsafe ILicenseManager* mpLicenseManager;

    unsafe public PoolLicenseManagerWrapper()
    {
      this.mpLicenseManager = NativeMethods.GetLicenseManager();
    }

    /// <summary>
    /// There is nothing to release, since the manager pointer is not owned by this wrapper.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
