#!/usr/bin/env bash
# Builds every part, example and stand-in, then runs all tests under Mono (shared/TOOLCHAIN.md).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Inpefa.slnx -c Release -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
MONO_IOMAP=all xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Release/Tests.dll -noshadow
