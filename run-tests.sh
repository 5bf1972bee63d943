#!/usr/bin/env bash
# Builds everything into bin/ and runs the xunit tests under Mono (with a virtual display for Windows Forms).
set -eo pipefail
cd "$(dirname "$0")"
dotnet build HVACCalculator.sln -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
export LD_LIBRARY_PATH="$PWD/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" bin/HVACCalculator.Tests.dll -noshadow
