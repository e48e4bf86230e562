#!/usr/bin/env bash
# Builds the solution and runs every test (under Xvfb, for the WinForms controls).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build RenvoriaWebScan.sln
xvfb-run -a dotnet test RenvoriaWebScan.sln --no-build
