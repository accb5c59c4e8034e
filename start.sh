#!/usr/bin/env bash
# Builds QUADEREX (Release), lays the stand-ins beside it, starts the update stand-in and runs
# the program with the given arguments (autorun | file.pdf).
# UPDATE_PORT (default 8731) and LATEST_VERSION (default 2) set the update stand-in.
set -e
here=$(cd "$(dirname "$0")" && pwd)
out="$here/QUADEREX/bin/Release/net48"
dotnet build "$here/QUADEREX/QUADEREX.csproj" -c Release -nologo -v q
cp "$here/stubs/Update.exe" "$here/stubs/Feedback.exe" "$out/"
port=${UPDATE_PORT:-8731}
python3 "$here/stubs/update_server.py" "$port" "${LATEST_VERSION:-2}" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
args=()
for a in "$@"; do [ -e "$a" ] && a=$(realpath "$a"); args+=("$a"); done
cd "$out"
FONTCONFIG_FILE="$here/stubs/fonts.conf" MONO_IOMAP=all http_proxy=http://127.0.0.1:$port PATH="$here/stubs/bin:$PATH" mono QUADEREX.exe "${args[@]}"
