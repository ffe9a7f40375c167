// Stand-in for the native PoolLicenseManager library, which can't be had here. It exports as
// extern "C" only the entry points that NativeMethods binds, and keeps licenses and license lists
// in native memory. Its one license manager grants no license.
#include <cstring>
#include <new>
#include <vector>

#define EXPORT extern "C" __attribute__((visibility("default")))

static char* copyOf(const char* text)
{
  return std::strcpy(new char[std::strlen(text) + 1], text);
}

static void replace(char*& field, const char* text)
{
  char* copy = copyOf(text);
  delete[] field;
  field = copy;
}

struct SoftwareLicense
{
  char* licenseName = copyOf("");
  char* displayName = copyOf("");
  char* version = copyOf("");
  bool isMainLicense = false;
  bool isVersionLicense = false;
  bool licenseAvailable = false;

  SoftwareLicense() = default;
  SoftwareLicense(const SoftwareLicense& other)
    : licenseName(copyOf(other.licenseName)), displayName(copyOf(other.displayName)),
      version(copyOf(other.version)), isMainLicense(other.isMainLicense),
      isVersionLicense(other.isVersionLicense), licenseAvailable(other.licenseAvailable) {}
  SoftwareLicense& operator=(const SoftwareLicense&) = delete;
  ~SoftwareLicense()
  {
    delete[] licenseName;
    delete[] displayName;
    delete[] version;
  }
};

struct SoftwareLicenseList
{
  std::vector<SoftwareLicense>* licenses = new std::vector<SoftwareLicense>();

  SoftwareLicenseList() = default;
  SoftwareLicenseList(const SoftwareLicenseList& other)
    : licenses(new std::vector<SoftwareLicense>(*other.licenses)) {}
  SoftwareLicenseList& operator=(const SoftwareLicenseList&) = delete;
  ~SoftwareLicenseList() { delete licenses; }
};

struct ILicenseManager
{
};

// The wrappers allocate these buffers themselves and construct the objects in place.
static_assert(sizeof(SoftwareLicense) <= 88, "SoftwareLicense must fit the wrapper's 88 bytes");
static_assert(sizeof(SoftwareLicenseList) <= 16, "SoftwareLicenseList must fit the wrapper's 16 bytes");

EXPORT void* operator_new(unsigned long size) { return ::operator new(size); }
EXPORT void operator_delete(void* memory) { ::operator delete(memory); }

EXPORT SoftwareLicense* SoftwareLicense__construct(SoftwareLicense* self) { return new (self) SoftwareLicense(); }
EXPORT void SoftwareLicense__destruct(SoftwareLicense* self) { self->~SoftwareLicense(); }

EXPORT void SoftwareLicense__setLicenseName(SoftwareLicense* self, const char* name) { replace(self->licenseName, name); }
EXPORT char* SoftwareLicense__getLicenseName(SoftwareLicense* self) { return self->licenseName; }
EXPORT void SoftwareLicense__setDisplayName(SoftwareLicense* self, const char* name) { replace(self->displayName, name); }
EXPORT char* SoftwareLicense__getDisplayName(SoftwareLicense* self) { return self->displayName; }
EXPORT void SoftwareLicense__setVersion(SoftwareLicense* self, const char* version) { replace(self->version, version); }
EXPORT char* SoftwareLicense__getVersion(SoftwareLicense* self) { return self->version; }

EXPORT void SoftwareLicense__setIsMainLicense(SoftwareLicense* self, bool flag) { self->isMainLicense = flag; }
EXPORT bool SoftwareLicense__isMainLicense(SoftwareLicense* self) { return self->isMainLicense; }
EXPORT void SoftwareLicense__setIsVersionLicense(SoftwareLicense* self, bool flag) { self->isVersionLicense = flag; }
EXPORT bool SoftwareLicense__isVersionLicense(SoftwareLicense* self) { return self->isVersionLicense; }
EXPORT void SoftwareLicense__setLicenseAvailable(SoftwareLicense* self, bool flag) { self->licenseAvailable = flag; }
EXPORT bool SoftwareLicense__isLicenseAvailable(SoftwareLicense* self) { return self->licenseAvailable; }

EXPORT SoftwareLicenseList* SoftwareLicenseList__construct(SoftwareLicenseList* self) { return new (self) SoftwareLicenseList(); }
EXPORT SoftwareLicenseList* SoftwareLicenseList__constructCopy(SoftwareLicenseList* self, SoftwareLicenseList* other)
{
  return new (self) SoftwareLicenseList(*other);
}
EXPORT void SoftwareLicenseList__destruct(SoftwareLicenseList* self) { self->~SoftwareLicenseList(); }
EXPORT int SoftwareLicenseList__size(SoftwareLicenseList* self) { return static_cast<int>(self->licenses->size()); }

EXPORT ILicenseManager* GetLicenseManager()
{
  static ILicenseManager manager;
  return &manager;
}
