#!/bin/bash
# Installs and starts what MT2801 needs (mono, xvfb, PostgreSQL and its database) and builds it;
# then "bash run.sh test" runs the tests and "bash run.sh" starts the program.
set -e
cd "$(dirname "$0")"
apt-get update -qq
DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth postgresql > /dev/null
service postgresql start
su postgres -c "psql -qc \"ALTER USER postgres PASSWORD 'postgres'\""
if su postgres -c "createdb mt2801" 2> /dev/null; then
	PGPASSWORD=postgres psql -q -h localhost -U postgres -d mt2801 -f db/MT2801.sql
fi
if [ "$1" = test ]; then
	dotnet build tests -c Release
	xvfb-run -a mono "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Release/net48/MT2801.Tests.dll -parallel none
else
	dotnet build src -c Release
	cd src/bin/Release/net48
	if [ -n "$DISPLAY" ]; then mono MT2801.exe; else xvfb-run -a mono MT2801.exe; fi
fi
