#!/bin/sh
# Stand-in for QuickReport's installer: writes the registry values the program reads into Mono's
# registry, for the program built in the folder given (default: src/bin/Debug/net48).
set -e
here=$(cd "$(dirname "$0")" && pwd)
QR_OUT=$(cd "${1:-$here/../../src/bin/Debug/net48}" && pwd)/
QR_PROGRAMS=$(cd "$here/../programs" && pwd)
QR_README=$(cd "$here/../.." && pwd)/README.md
export QR_OUT QR_PROGRAMS QR_README
cp "$QR_PROGRAMS/log-command" "${QR_OUT}ThermaTfe.exe"
csharp "$here/install.csx"
