#!/usr/bin/env bash
# Starts one program: scripts/start.sh kiosk|takenumber|pharmacy
# Builds, starts MariaDB with the schema and the stand-in server, then the program under Mono on
# the current display (under xvfb-run where there is none). Devices are files in $PELDEZA_DEVICES
# (default: devices/ in the checkout); the program's logs are in its bin folder under Log/.
set -euo pipefail
source "$(dirname "$0")/services.sh"
export PELDEZA_DEVICES="${PELDEZA_DEVICES:-$ROOT/devices}"
case "${1:-}" in
    kiosk) exe="$ROOT/src/Self/bin/Debug/net48/Self.exe"; args=() ;;
    takenumber) exe="$ROOT/src/Self/bin/Debug/net48/Self.exe"; args=(TakeNumber) ;;
    pharmacy) exe="$ROOT/src/HelpClient/bin/Debug/net48/PharmacySelfHelp.exe"; args=() ;;
    *) echo "usage: $0 kiosk|takenumber|pharmacy" >&2; exit 2 ;;
esac
install_missing
build
trap stop_services EXIT
start_db
start_server
if [ -n "${DISPLAY:-}" ]; then
    mono "$exe" "${args[@]}"
else
    xvfb-run -a -s "-screen 0 1440x900x24" mono "$exe" "${args[@]}"
fi
