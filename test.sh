#!/usr/bin/env bash
# Builds the solution, starts the WebScan stand-in on 127.0.0.1:5080, runs every test (under Xvfb,
# for the WinForms controls) and stops the stand-in.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build RenvoriaWebScan.sln
dotnet run --project stubs/WebScanServer --no-build -- --urls http://127.0.0.1:5080 &
stub=$!
trap 'kill $stub 2>/dev/null || true' EXIT
for _ in $(seq 60); do
  (exec 3<>/dev/tcp/127.0.0.1/5080) 2>/dev/null && break
  sleep 1
done
xvfb-run -a dotnet test RenvoriaWebScan.sln --no-build
