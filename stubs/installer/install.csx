// Stand-in for QuickReport's installer (run by install.sh with Mono's csharp): the registry values
// the program reads.
using Microsoft.Win32;
string outDir = Environment.GetEnvironmentVariable("QR_OUT");
string programs = Environment.GetEnvironmentVariable("QR_PROGRAMS");
string readme = Environment.GetEnvironmentVariable("QR_README");
RegistryKey app = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VALVOBEX Systems\ThermaCAM QuickReport");
app.SetValue("InstallDir", outDir);
app.SetValue("DefaultPaletteDir", outDir + "Palettes");
app.SetValue("InstallLanguage", "1033");
RegistryKey english = app.CreateSubKey(@"Languages\en-US");
english.SetValue("HelpFilePath", readme);
english.SetValue("ManualFilePath", readme);
Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command").SetValue("", "\"" + programs + "/browser\" \"%1\"");
print("QuickReport registered in " + outDir);
