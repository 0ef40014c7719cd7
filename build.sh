#!/usr/bin/env bash
# Builds the stand-ins, the program and the tests; "./build.sh test" also runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
out=src/bin/Release/net48

# The Windows resource API stand-in, mapped to kernel32/user32/gdi32 by src/App.config.
mkdir -p stubs/win32/out
gcc -shared -fPIC -O2 -Wall -o stubs/win32/out/libwin32stub.so stubs/win32/*.c -ldl

# Resource-only DLLs are built with the MinGW binutils.
rc_dll() {
    x86_64-w64-mingw32-windres --preprocessor=cpp --preprocessor-arg=-xc --preprocessor-arg=-DRC_INVOKED \
        -I "$(dirname "$1")" -i "$1" -o "$2.o"
    x86_64-w64-mingw32-ld --dll -e 0 -s --no-insert-timestamp -o "$2" "$2.o"
    rm -f "$2.o"
}

# The stand-in install folder of the host program.
mkdir -p stubs/host/out
rc_dll stubs/host/TTSImage.rc stubs/host/out/TTSImage.dll
dotnet build stubs/host/Cakewalk.csproj -c Release -nologo -v q -o stubs/host/out

dotnet build tests/SonarThemeEditor.Tests/SonarThemeEditor.Tests.csproj -c Release -nologo -v q
for dir in "$out" tests/SonarThemeEditor.Tests/bin/Release/net48; do
    cp stubs/win32/out/libwin32stub.so "$dir/"
    rc_dll src/BlankTheme.rc "$dir/BlankTheme.dll"
done

if [ "${1:-}" = "test" ]; then
    cd tests/SonarThemeEditor.Tests/bin/Release/net48
    set +e
    # The tests write the host's language to a machine registry of their own.
    MONO_IOMAP=all MONO_REGISTRY_PATH="$(mktemp -d)" xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe \
        SonarThemeEditor.Tests.dll -noappdomain | tee /tmp/xunit-summary.txt
    rc=${PIPESTATUS[0]}
    set -e
    # The runner's summary is not a line CI reads, so it is printed again as "N passed, N failed".
    total=$(grep -oP 'Total: \K[0-9]+' /tmp/xunit-summary.txt | tail -1)
    failed=$(grep -oP 'Failed: \K[0-9]+' /tmp/xunit-summary.txt | tail -1)
    echo "$(( ${total:-0} - ${failed:-0} )) passed, ${failed:-0} failed"
    exit $rc
fi
