#!/bin/bash
# Starts the mind-map editor with its stand-ins: the printer (CUPS with cups-pdf), the platform
# server, stubs/bin (explorer, msgwnd.exe, update.exe) on PATH, and the Chinese font names of
# stubs/fonts/fonts.conf (its fontconfig cache built anew); stops what it started when
# the editor exits. Runs the editor in the exe's folder, as a Windows shortcut does, so it finds
# help.chm there; a map argument is made absolute first. Usage: ./start.sh [map.ixzt]
here="$(cd "$(dirname "$0")" && pwd)"
exe="$here/src/bin/Debug/net48/MindMap.exe"
server="$here/stubs/PlatformServer/bin/Debug/net48/PlatformServer.exe"
[ -f "$exe" ] && [ -f "$server" ] || dotnet build "$here/MindMap.sln" -v q --nologo || exit 1
export PATH="$here/stubs/bin:$PATH"
export FONTCONFIG_FILE="$here/stubs/fonts/fonts.conf"
fc-cache -f
cups=$("$here/stubs/printer/printer.sh")
mono "$server" >> "${MINDMAP_STUB_LOG:-/tmp/mindmap-stubs.log}" 2>&1 &
srv=$!
trap 'kill $srv $cups 2>/dev/null' EXIT
[ $# -eq 0 ] || set -- "$(realpath -m "$1")" "${@:2}"
cd "$(dirname "$exe")"
mono "$exe" "$@"
