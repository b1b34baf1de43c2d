; Installer script template for the "screensaver" EXE export (ExportRunCtrl.ExtractForExe(true)).
; ExportRunCtrl fills in the title, the temp folder that holds tmp_exp, the output folder and the
; output name, writes the result to tmp_exp/setup.iss and compiles it with inno/ISCC.exe.
; The show goes to {app}; the screensaver @TITLE@.scr (a copy of SELauncher.dat) goes to {sys}.

[Setup]
AppName=@TITLE@
AppVersion=1.0
DefaultDirName={pf}\@TITLE@
DefaultGroupName=@TITLE@
OutputDir=@OUT_PATH@
OutputBaseFilename=@OUT_NAME@
Compression=lzma
SolidCompression=yes

[Files]
Source: "@APP_PATH@\tmp_exp\*"; Excludes: "setup.iss,*.scr"; DestDir: "{app}"; Flags: ignoreversion recursesubdirs createallsubdirs
Source: "@APP_PATH@\tmp_exp\@TITLE@.scr"; DestDir: "{sys}"; Flags: ignoreversion

[Icons]
Name: "{group}\Uninstall @TITLE@"; Filename: "{uninstallexe}"
