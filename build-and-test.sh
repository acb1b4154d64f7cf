#!/usr/bin/env bash
# Builds the whole solution, then runs the tests under Mono with the xunit console runner.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Helios.sln
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mono "$runner" tests/Helios.Tests/bin/Debug/net48/Helios.Tests.dll -noshadow
