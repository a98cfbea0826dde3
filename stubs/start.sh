#!/usr/bin/env bash
# Starts the installer on this machine with its stand-ins (README): builds it, puts the .NET 4.5.2
# keys into Mono's registry as Windows records them, makes the package zips from stubs/package and
# the installed-program stand-in, serves stubs/www on 127.0.0.1 as the installer's HTTP proxy, and
# stops that server when the installer exits.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${PORT:-8631}
work=$(mktemp -d)
trap 'kill $server 2>/dev/null; rm -rf "$work"' EXIT

dotnet build src -nologo -v q
csharp -e '
var ndp = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\";
Microsoft.Win32.Registry.SetValue(ndp + "v4.0", "", "deprecated");
Microsoft.Win32.Registry.SetValue(ndp + @"v4\Full", "Install", 1);
Microsoft.Win32.Registry.SetValue(ndp + @"v4\Full", "Version", "4.5.51209");
Microsoft.Win32.Registry.SetValue(ndp + @"v4\Full", "Release", 379893);'

mcs -nologo -out:"$work/InstalledApp.exe" stubs/InstalledApp.cs
cp -r stubs/www "$work/www"
while read -r zip exe; do
    rm -rf "$work/pkg" && cp -r stubs/package "$work/pkg" && cp "$work/InstalledApp.exe" "$work/pkg/$exe"
    (cd "$work/pkg" && python3 -m zipfile -c "$work/www/$zip" *)
done <<'LIST'
api.example/autoupdate/lordadex/lordadex.zip lordadex.exe
static.example/autoupdate/qunkong/controller/controller.zip 控制端.exe
static.example/autoupdate/qunkong/executor/executor.zip 执行端.exe
LIST

python3 stubs/update_server.py "$work/www" "$port" &
server=$!
run=(env http_proxy=http://127.0.0.1:$port MONO_IOMAP=all mono src/bin/Debug/net48/AutoPack.exe)
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a "${run[@]}"); fi
"${run[@]}"
