; Installer script template for the "installer" EXE export (ExportRunCtrl.ExtractForExe(false)).
; ExportRunCtrl fills in the title, the temp folder that holds tmp_exp, the output folder and the
; output name, writes the result to tmp_exp/setup.iss and compiles it with inno/ISCC.exe.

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
Source: "@APP_PATH@\tmp_exp\*"; Excludes: "setup.iss"; DestDir: "{app}"; Flags: ignoreversion recursesubdirs createallsubdirs

[Icons]
Name: "{group}\@TITLE@"; Filename: "{app}\se.exe"; Parameters: "data.sef"; WorkingDir: "{app}"
Name: "{group}\Uninstall @TITLE@"; Filename: "{uninstallexe}"

[Run]
Filename: "{app}\se.exe"; Parameters: "data.sef"; WorkingDir: "{app}"; Description: "@TITLE@"; Flags: postinstall nowait
