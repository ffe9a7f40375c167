// Describes a license from its three arguments, keeps native license lists and opens the pool
// license manager, printing back what the native library holds.
using System;
using Vector.PoolLicenseManagerDotNet;

if (args.Length != 3)
{
  Console.Error.WriteLine("usage: example <license name> <display name> <version>");
  return 1;
}

using (var license = new SoftwareLicenseWrapper())
{
  license.SetLicenseName(args[0]);
  license.SetDisplayName(args[1]);
  license.SetVersion(args[2]);
  license.SetIsMainLicense(true);
  Console.WriteLine($"License name: {license.GetLicenseName()}");
  Console.WriteLine($"Display name: {license.GetDisplayName()}");
  Console.WriteLine($"Version: {license.GetVersion()}");
  Console.WriteLine($"Main license: {license.IsMainLicense()}");
  Console.WriteLine($"Version license: {license.IsVersionLicense()}");
  Console.WriteLine($"License available: {license.IsLicenseAvailable()}");
}

using (var list = new SoftwareLicenseListWrapper())
using (var copy = new SoftwareLicenseListWrapper(list))
{
  copy.op_Assign(list).op_Assign(copy);
  Console.WriteLine($"List size: {list.Size()}, copy size: {copy.Size()}");
}

new PoolLicenseManagerWrapper().Dispose();
Console.WriteLine("Pool license manager opened and disposed");
return 0;
