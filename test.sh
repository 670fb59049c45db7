#!/usr/bin/env bash
# Builds everything and runs all tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$(mktemp -d)}"
for project in tests/SimpleServerMonitor.Tests.csproj stubs/ErrorReceiver/ErrorReceiver.csproj; do
  dotnet build "$project" -nologo -v q
done
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
# Windows Forms under Mono opens and closes one X connection before the one it keeps; without
# -noreset that close resets Xvfb, and the next connection sometimes fails to open the display.
xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" mono "$runner" tests/bin/Debug/net48/SimpleServerMonitor.Tests.dll -noappdomain -parallel none "$@"
