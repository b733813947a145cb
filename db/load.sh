#!/bin/bash
# Makes the program's database afresh: login role "voucher" (password "voucher"), database
# owned by it (dropped first when it exists), then schema.sql and data.sql loaded as that role
# over TCP on 127.0.0.1 (works with the default password methods of pg_hba.conf).
# Run as root on a machine with the PostgreSQL 15 cluster "15 main" on port 5432.
# Usage: bash db/load.sh [database]      (default database: voucher)
set -euo pipefail

DB="${1:-voucher}"
ROLE=voucher
PASS=voucher
HOST=127.0.0.1
PORT="${PGPORT:-5432}"
DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
export PGCLIENTENCODING=UTF8

# Start the cluster when no server answers. A postmaster.pid left by a server that was not shut
# down can make pg_ctlcluster take the cluster for running: then it is removed and the start retried.
if ! pg_isready -q -h "$HOST" -p "$PORT"; then
    pg_ctlcluster 15 main start ||
        { rm -f /var/lib/postgresql/15/main/postmaster.pid; pg_ctlcluster 15 main start; }
fi
for _ in $(seq 1 30); do
    pg_isready -q -h "$HOST" -p "$PORT" && break
    sleep 1
done

# Admin part, as the postgres superuser over the local socket (peer authentication).
(
    cd /
    runuser -u postgres -- psql -X -q -p "$PORT" -d postgres -v ON_ERROR_STOP=1 \
        -v db="$DB" -v role="$ROLE" -v pass="$PASS" <<'SQL'
SET client_min_messages = warning;
SELECT format('CREATE ROLE %I LOGIN', :'role')
 WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = :'role') \gexec
ALTER ROLE :"role" WITH LOGIN PASSWORD :'pass';
SELECT pg_terminate_backend(pid) FROM pg_stat_activity
 WHERE datname = :'db' AND pid <> pg_backend_pid() \g /dev/null
DROP DATABASE IF EXISTS :"db" WITH (FORCE);
CREATE DATABASE :"db" OWNER :"role" ENCODING 'UTF8' TEMPLATE template0;
SQL
)

# Schema and system data, as the owner over TCP with a password.
for f in schema.sql data.sql; do
    PGPASSWORD="$PASS" psql -X -h "$HOST" -p "$PORT" -U "$ROLE" -d "$DB" \
        -v ON_ERROR_STOP=1 -q -f "$DIR/$f"
done

echo "database $DB loaded"
