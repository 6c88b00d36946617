#!/usr/bin/env bash
# Builds the module and its tests, then runs every test against this checkout's PostgreSQL.
# Each run makes a database of its own from db/schema.sql and db/sample.sql.
source "$(dirname "$0")/setup.sh"
started=""
pg_running || started=yes
pg_start
trap '[ -n "$started" ] && pg_stop' EXIT
build tests/Tests.csproj
export HOSTEL_TEST_PG="Host=127.0.0.1;Port=$PGPORT;Username=postgres"
export HOSTEL_DB_DIR="$ROOT/db"
set +e
mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    "$ROOT/tests/bin/Tests.dll" -noshadow -parallel none "$@" | tee /tmp/hostel-tests.$$.log
rc=${PIPESTATUS[0]}
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" /tmp/hostel-tests.$$.log | tail -n 1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
rm -f /tmp/hostel-tests.$$.log
echo "$(( ${total:-0} - ${failed:-0} )) passed, $(( ${failed:-0} + ${errors:-0} )) failed"
exit $rc
