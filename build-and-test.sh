#!/bin/bash
# Builds every part in the solution into bin/ and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build WorldClock.slnx -nologo -v q
export MONO_IOMAP=all
cd bin
export LD_LIBRARY_PATH="$PWD"
xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" WorldClock.Tests.dll -noshadow -noappdomain -parallel none
