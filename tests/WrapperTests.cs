/*
 * Runs the wrappers against the native library: license values read back as set, a copied list
 * gets its own native object, and a manager can be created and disposed.
 */
using Vector.PoolLicenseManagerDotNet;
using Xunit;

public class WrapperTests
{
  [Fact]
  public unsafe void LicenseKeepsWhatIsSet()
  {
    using (var license = new SoftwareLicenseWrapper())
    {
      Assert.True(license.GetNativeObject() != null);
      license.SetLicenseName("Pool");
      // An empty display name must round-trip as an empty string.
      license.SetDisplayName("");
      license.SetVersion("2.1");
      license.SetIsMainLicense(true);
      license.SetLicenseAvailable(true);
      Assert.Equal("Pool", license.GetLicenseName());
      Assert.Equal("", license.GetDisplayName());
      Assert.Equal("2.1", license.GetVersion());
      Assert.True(license.IsMainLicense());
      // The version-license flag is never set, so this checks its default.
      Assert.False(license.IsVersionLicense());
      Assert.True(license.IsLicenseAvailable());
    }
  }

  [Fact]
  public unsafe void ListIsCopiedAndAssigned()
  {
    using (var list = new SoftwareLicenseListWrapper())
    using (var copy = new SoftwareLicenseListWrapper(list))
    {
      Assert.True(copy.GetNativeObject() != list.GetNativeObject());
      // Self-assignment returns the same wrapper, which lets calls chain.
      Assert.Same(list, list.op_Assign(list));
      copy.op_Assign(list);
      // Neither list gets entries, so both sizes are zero.
      Assert.Equal(0, list.Size());
      Assert.Equal(0, copy.Size());
    }
  }

  [Fact]
  public void ManagerOpensAndDisposes()
  {
    new PoolLicenseManagerWrapper().Dispose();
  }
}
