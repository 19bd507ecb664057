# Sourced by test.sh and start.sh: installs what is missing, builds, and starts MariaDB with the
# schema (private data folder under .run/, 127.0.0.1 only), the stand-in server and Xvfb.
# Whatever a script started is stopped again by stop_services.
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN="$ROOT/.run"
DB_PORT=13306        # the port in the App.config connection strings
SERVER_PORT=18731    # the port of the call service and HIS addresses in App.config
STARTED=()

install_missing() {
    local need=()
    command -v mono >/dev/null || need+=(mono-devel)
    command -v Xvfb >/dev/null || need+=(xvfb)
    command -v xauth >/dev/null || need+=(xauth)
    command -v mariadbd >/dev/null || need+=(mariadb-server)
    command -v gcc >/dev/null || need+=(gcc)
    [ -e /usr/share/fonts/truetype/wqy/wqy-zenhei.ttc ] || need+=(fonts-wqy-zenhei)
    if [ ${#need[@]} -gt 0 ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
    fi
}

build() {
    (cd "$ROOT" && dotnet build SelfService.sln -nologo -v q)
}

sql() {
    mariadb --no-defaults --socket="$RUN/mysqld.sock" -uroot "$@"
}

start_db() {
    mkdir -p "$RUN"
    if ! mariadb-admin --no-defaults --socket="$RUN/mysqld.sock" -uroot ping >/dev/null 2>&1; then
        [ -d "$RUN/data/mysql" ] || mariadb-install-db --no-defaults --user="$(id -un)" --datadir="$RUN/data" \
            --auth-root-authentication-method=normal --skip-test-db >"$RUN/install-db.log" 2>&1
        mariadbd --no-defaults --user="$(id -un)" --datadir="$RUN/data" --socket="$RUN/mysqld.sock" \
            --pid-file="$RUN/mysqld.pid" --bind-address=127.0.0.1 --port="$DB_PORT" --skip-name-resolve \
            --log-error="$RUN/mysqld.log" >/dev/null 2>&1 &
        STARTED+=(db)
        for _ in $(seq 60); do
            mariadb-admin --no-defaults --socket="$RUN/mysqld.sock" -uroot ping >/dev/null 2>&1 && break
            sleep 0.5
        done
    fi
    sql <<'SQL'
CREATE DATABASE IF NOT EXISTS peldeza CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'peldeza'@'127.0.0.1' IDENTIFIED BY 'peldeza';
CREATE USER IF NOT EXISTS 'peldeza'@'localhost' IDENTIFIED BY 'peldeza';
GRANT ALL ON peldeza.* TO 'peldeza'@'127.0.0.1';
GRANT ALL ON peldeza.* TO 'peldeza'@'localhost';
SQL
    sql peldeza <"$ROOT/src/Common/schema.sql"
}

start_server() {
    mkdir -p "$RUN" "$PELDEZA_DEVICES"
    mono "$ROOT/stubs/StandInServer/bin/Debug/net48/StandInServer.exe" "$SERVER_PORT" >"$RUN/standin.log" 2>&1 &
    SERVER_PID=$!
    STARTED+=(server)
    for _ in $(seq 40); do
        grep -q "stand-in server" "$RUN/standin.log" && return
        sleep 0.25
    done
}

start_xvfb() {
    if [ -z "${DISPLAY:-}" ]; then
        Xvfb :87 -screen 0 1440x900x24 -nolisten tcp >"$RUN/xvfb.log" 2>&1 &
        XVFB_PID=$!
        STARTED+=(xvfb)
        export DISPLAY=:87
        sleep 1
    fi
}

stop_services() {
    local s
    for s in "${STARTED[@]}"; do
        case "$s" in
            server) kill "$SERVER_PID" 2>/dev/null || true ;;
            xvfb) kill "$XVFB_PID" 2>/dev/null || true ;;
            db)
                local pid
                pid=$(cat "$RUN/mysqld.pid" 2>/dev/null || true)
                mariadb-admin --no-defaults --socket="$RUN/mysqld.sock" -uroot shutdown 2>/dev/null || true
                while [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
                ;;
        esac
    done
}
