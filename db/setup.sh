#!/usr/bin/env bash
# Sets up the PostgreSQL database the library and its tests use:
#   PostgreSQL 15 from Debian's packages (installed if absent), cluster 15/main started,
#   role and database "ratetable" (password "ratetable"), password login over TCP on
#   localhost, then db/*.sql and stubs/db/*.sql (re)loaded in name order.
# Idempotent: safe to run again; every SQL file drops and recreates its own schema.
# Runs as root (the cluster tools switch to the postgres user themselves); from any cwd.
set -e

PG_VERSION=15
PG_CLUSTER=main
DB_NAME=ratetable
DB_USER=ratetable
DB_PASSWORD=ratetable

cd "$(dirname "$0")/.."

if [ "$(id -u)" -eq 0 ]; then
    as_root() { "$@"; }
else
    as_root() { sudo "$@"; }
fi

# psql as the postgres superuser over the local socket (cwd / so postgres can read it).
pg_admin() {
    (cd / && as_root runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 "$@")
}

cluster_exists() {
    command -v pg_lsclusters >/dev/null 2>&1 &&
        pg_lsclusters -h 2>/dev/null | awk '{print $1 "/" $2}' | grep -qx "$PG_VERSION/$PG_CLUSTER"
}

# 1. Install PostgreSQL if absent.
if ! command -v pg_ctlcluster >/dev/null 2>&1 || ! cluster_exists; then
    if ! command -v pg_ctlcluster >/dev/null 2>&1 || [ ! -x "/usr/lib/postgresql/$PG_VERSION/bin/postgres" ]; then
        echo "setup.sh: installing PostgreSQL $PG_VERSION"
        as_root apt-get update
        as_root env DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
    fi
    if ! cluster_exists; then
        # The package normally creates 15/main itself; create it if it did not.
        as_root pg_createcluster "$PG_VERSION" "$PG_CLUSTER"
    fi
fi

# 2. Start the cluster (already running is fine) and wait until it answers.
if ! as_root pg_ctlcluster "$PG_VERSION" "$PG_CLUSTER" status >/dev/null 2>&1; then
    as_root pg_ctlcluster "$PG_VERSION" "$PG_CLUSTER" start ||
        as_root pg_ctlcluster "$PG_VERSION" "$PG_CLUSTER" status >/dev/null
fi
PG_PORT=$(pg_lsclusters -h | awk -v v="$PG_VERSION" -v c="$PG_CLUSTER" '$1 == v && $2 == c {print $3}')
export PGPORT="${PG_PORT:-5432}"
if [ "$PGPORT" != 5432 ]; then
    echo "setup.sh: warning: cluster $PG_VERSION/$PG_CLUSTER listens on port $PGPORT, not 5432" >&2
fi
ready=
for _ in $(seq 1 60); do
    if pg_isready -q -h localhost; then ready=1; break; fi
    sleep 1
done
if [ -z "$ready" ]; then
    echo "setup.sh: PostgreSQL $PG_VERSION/$PG_CLUSTER does not answer on localhost:$PGPORT" >&2
    exit 1
fi

# 3. Role and database.
pg_admin -d postgres <<SQL
DO \$\$
BEGIN
    IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = '$DB_USER') THEN
        CREATE ROLE $DB_USER LOGIN SUPERUSER PASSWORD '$DB_PASSWORD';
    ELSE
        ALTER ROLE $DB_USER LOGIN SUPERUSER PASSWORD '$DB_PASSWORD';
    END IF;
END
\$\$;
SQL
if [ -z "$(pg_admin -d postgres -At -c "SELECT 1 FROM pg_database WHERE datname = '$DB_NAME'")" ]; then
    # UTF8 whatever the cluster's default (a bare container's locale gives SQL_ASCII).
    pg_admin -d postgres -c "CREATE DATABASE $DB_NAME OWNER $DB_USER TEMPLATE template0 ENCODING 'UTF8' LOCALE 'C.UTF-8'" ||
        pg_admin -d postgres -c "CREATE DATABASE $DB_NAME OWNER $DB_USER TEMPLATE template0 ENCODING 'UTF8' LOCALE 'C'"
else
    pg_admin -d postgres -c "ALTER DATABASE $DB_NAME OWNER TO $DB_USER"
fi

# 4. Password login over TCP on localhost. Debian's pg_hba.conf already allows it
#    (scram-sha-256 for "host all all" on the loopback addresses); if login still fails,
#    put an explicit line for the role at the top of pg_hba.conf and reload.
export PGPASSWORD="$DB_PASSWORD"
tcp_login() {
    psql -X -q -h localhost -U "$DB_USER" -d "$DB_NAME" -At -c 'SELECT 1' >/dev/null 2>&1
}
if ! tcp_login; then
    hba_file=$(pg_admin -d postgres -At -c 'SHOW hba_file')
    hba_line="host $DB_NAME $DB_USER samehost scram-sha-256"
    if ! as_root grep -qx "$hba_line" "$hba_file"; then
        echo "setup.sh: adding password login for $DB_USER on localhost to $hba_file"
        as_root sed -i -e "1i $hba_line" "$hba_file"
    fi
    pg_admin -d postgres -c 'SELECT pg_reload_conf()' >/dev/null
    sleep 1
    if ! tcp_login; then
        echo "setup.sh: cannot log in as $DB_USER on localhost:$PGPORT with a password" >&2
        psql -X -h localhost -U "$DB_USER" -d "$DB_NAME" -c 'SELECT 1' >&2 || true
        exit 1
    fi
fi

# 5. (Re)load the schema: db/*.sql, then stubs/db/*.sql, each in name order.
export PGOPTIONS='-c client_min_messages=warning'
shopt -s nullglob
db_files=(db/*.sql)
stub_files=(stubs/db/*.sql)
mapfile -t sql_files < <(
    { [ ${#db_files[@]} -eq 0 ] || printf '%s\n' "${db_files[@]}" | LC_ALL=C sort; }
    { [ ${#stub_files[@]} -eq 0 ] || printf '%s\n' "${stub_files[@]}" | LC_ALL=C sort; }
)
for f in "${sql_files[@]}"; do
    echo "setup.sh: loading $f"
    psql -X -q -h localhost -U "$DB_USER" -d "$DB_NAME" -v ON_ERROR_STOP=1 --single-transaction -f "$f"
done
echo "setup.sh: database $DB_NAME ready on localhost:$PGPORT"
