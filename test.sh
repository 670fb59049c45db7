#!/usr/bin/env bash
# Builds everything and runs all tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/SimpleServerMonitor.Tests.csproj -nologo -v q
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
xvfb-run -a mono "$runner" tests/bin/Debug/net48/SimpleServerMonitor.Tests.dll -noappdomain -parallel none "$@"
