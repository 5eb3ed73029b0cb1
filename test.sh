#!/usr/bin/env bash
# A fresh db with the test rows, the site started, the tests run, and what start.sh started stopped.
cd "$(dirname "$0")"
rm -rf src/App_Data/water.db run/mail
bash start.sh || exit 1
sqlite3 src/App_Data/water.db < tests/data.sql
dotnet test tests
rc=$?
kill $(cat run/*.pid)
exit $rc
