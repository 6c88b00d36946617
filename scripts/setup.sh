# Sourced by test.sh and start.sh: installs what the module needs from Debian and NuGet, builds
# it, and starts this checkout's own PostgreSQL cluster on 127.0.0.1:$PGPORT as user postgres.
set -euo pipefail
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
PGPORT=${PGPORT:-55432}
PGBIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n 1)
PGDATA=${PGDATA:-/var/tmp/hostel-pg-$PGPORT}
export PGPORT

need=""
for p in mono-complete mono-fastcgi-server4 nginx-light libjs-jquery libjs-jquery-ui postgresql; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
    PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
fi

build() { (cd "$ROOT" && flock /tmp/hostel-build.lock dotnet build "$1" -nologo -v q); }

pg_running() { "$PGBIN/pg_isready" -q -h 127.0.0.1 -p "$PGPORT"; }

pg_start() {
    if [ ! -s "$PGDATA/PG_VERSION" ]; then
        mkdir -p "$PGDATA" && chown postgres:postgres "$PGDATA"
        runuser -u postgres -- "$PGBIN/initdb" -D "$PGDATA" -A trust -U postgres >/dev/null
    fi
    if ! pg_running; then
        # A copy of this machine can carry a lock file whose pid now names another process.
        pid=$(head -n 1 "$PGDATA/postmaster.pid" 2>/dev/null || true)
        if [ -n "$pid" ] && [ "$(ps -o comm= -p "$pid" || true)" != postgres ]; then
            rm -f "$PGDATA/postmaster.pid"
        fi
        runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDATA" -w -l "$PGDATA/server.log" \
            -o "-c listen_addresses=127.0.0.1 -p $PGPORT -k /tmp" start >/dev/null
    fi
}

pg_stop() { runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDATA" -m fast stop >/dev/null 2>&1 || true; }

psql_do() { "$PGBIN/psql" -h 127.0.0.1 -p "$PGPORT" -U postgres -v ON_ERROR_STOP=1 -q "$@"; }
