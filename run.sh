#!/usr/bin/env bash
# Sets this machine up for ElectionParser, then runs the tests (bash run.sh test) or starts the program (bash run.sh start).
set -euo pipefail
cd "$(dirname "$0")"
mode=${1:-start}

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v Xvfb >/dev/null || need+=(xvfb)
command -v mariadbd >/dev/null || need+=(mariadb-server)
command -v xdg-open >/dev/null || need+=(xdg-utils)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
fi

mariadb-admin ping >/dev/null 2>&1 || service mariadb start
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:99
  pgrep -x Xvfb >/dev/null || { Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 & sleep 2; }
fi
export MONO_IOMAP=all PATH="$PWD/stubs:$PATH"

# The program's default preferences reach election_on as elector on localhost.
load() {
  mariadb -e "CREATE DATABASE IF NOT EXISTS \`$1\`;
    CREATE USER IF NOT EXISTS 'elector'@'localhost' IDENTIFIED BY 'elector';
    GRANT ALL ON \`$1\`.* TO 'elector'@'localhost';"
  mariadb "$1" < db/schema.sql
}

if [ "$mode" = test ]; then
  # MariaDB tells database names apart by case, so the tests' Election_ON leaves election_on alone.
  mariadb -e 'DROP DATABASE IF EXISTS `Election_ON`'
  load Election_ON
  dotnet build tests/ElectionParser.Tests -nologo -v q
  packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
  # The tests keep their preferences and logs in a folder of their own.
  XDG_DATA_HOME=$(mktemp -d) mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/ElectionParser.Tests/bin/Debug/net48/ElectionParser.Tests.dll
else
  load election_on
  dotnet build src -nologo -v q
  mono src/bin/Debug/net48/ElectionParser.exe
fi
