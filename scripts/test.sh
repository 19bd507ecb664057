#!/usr/bin/env bash
# The test command: installs what is missing, builds, starts MariaDB with the schema, the stand-in
# server and (with no display) Xvfb, runs the tests, and stops what it started.
set -euo pipefail
source "$(dirname "$0")/services.sh"
export PELDEZA_DEVICES="$RUN/test-devices"
install_missing
build
trap stop_services EXIT
rm -rf "$PELDEZA_DEVICES"
start_db
start_server
start_xvfb
cd "$ROOT" && dotnet test tests/Tests.csproj --no-build -nologo
