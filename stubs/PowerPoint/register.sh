#!/bin/sh
# Stand-in for PowerPoint: its setup. Registers the stand-in where PPImport.IsPowerpointAvailable
# looks for PowerPoint: the default value of
# HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\App Paths\powerpnt.exe, in mono's
# registry (files under ~/.mono/registry of the user who runs it). The value names the stand-in
# DLL, whose file version (12.0.0.0) stands for the PowerPoint version.
# Usage: register.sh DIR|DLL   (DIR: the folder holding Microsoft.Office.Interop.PowerPoint.dll,
#                               e.g. the program's build output)
set -e
p=${1:?usage: register.sh DIR|DLL}
[ -d "$p" ] && p="$p/Microsoft.Office.Interop.PowerPoint.dll"
[ -f "$p" ] || { echo "register.sh: $p not found" >&2; exit 1; }
PP_STANDIN="$(cd "$(dirname "$p")" && pwd)/$(basename "$p")" csharp -e '
var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\powerpnt.exe");
k.SetValue("", System.Environment.GetEnvironmentVariable("PP_STANDIN"));
k.Close();'
