#!/usr/bin/env bash
# Starts GARNELIO: makes sure PostgreSQL and the PDF printer queue are up, builds the program when
# it is not built yet, and runs it with mono (under Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
bash .ci/services
export FONTCONFIG_FILE="$PWD/.ci/fonts.conf"
[ -f GARNELIO.Winform/bin/Debug/net48/GARNELIO.Winform.exe ] || dotnet build GARNELIO.sln -nologo -v q
cd GARNELIO.Winform/bin/Debug/net48
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono GARNELIO.Winform.exe; else exec xvfb-run -a -s "-screen 0 1280x800x24" mono GARNELIO.Winform.exe; fi
