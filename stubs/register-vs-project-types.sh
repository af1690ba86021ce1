#!/usr/bin/env bash
# Stand-in for an installed Visual Studio, which is not rebuilt here: it registers for the current
# user, under one version key, the C# and VB.NET project types and their packages, the way
# "List Unsupported Projects" (RegistryHelper.GetPackages) reads them, and nothing else.
# Under Mono the current user's registry lives in files under ~/.mono/registry.
# Run it once before starting the program; it needs Mono's C# shell (csharp, in mono-complete).
set -e
csharp -e '
string[][] types = {
    new string[] { "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}", "Visual C#", "csproj", "{FAE04EC1-301F-11D3-BF4B-00C04F79EFBC}", "Visual C# Project System" },
    new string[] { "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", "Visual Basic", "vbproj", "{164B10B9-B200-11D0-8C61-00A0C91E29D5}", "Visual Basic Project System" }
};
using (var version = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\VisualStudio\17.0")) {
    foreach (string[] t in types) {
        using (var project = version.CreateSubKey(@"Projects\" + t[0])) {
            project.SetValue("", t[1]);
            project.SetValue("Package", t[3]);
            project.SetValue("DefaultProjectExtension", t[2]);
        }
        using (var package = version.CreateSubKey(@"Packages\" + t[3])) {
            package.SetValue("", t[4]);
        }
    }
}
'
echo "C# and VB.NET project types registered for $(whoami)."
