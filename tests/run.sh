#!/bin/sh
# Builds the program and runs each of its jobs as a user would; needs the stand-in (stubs/start.sh) running.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q >/dev/null || exit 1
export ODBCSYSINI=$PWD/stubs PGHOSTADDR=127.0.0.1
pass=0 fail=0
run() { echo "$1" | mono bin/Debug/net48/provider_factory.exe 2>&1; }
check() {
	if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); printf 'FAIL %s, got:\n%s\n' "$1" "$2"; fi
}
list=$(run "" | grep '^[0-9]*) ')
choice() { echo "$list" | sed -n "s/^\([0-9]*\)) $1\$/\1/p"; }
out=$(run "$(choice Mono.Data.Sqlite)")

check "providers numbered from 1, then the prompt" \
	"$(echo "$list" | awk '$1 != NR ")" {n = 0; exit} {n = NR} END {print (n > 0)}')$(echo "$out" | grep -c '^Select provider: ')" 11
check "the first ten products through System.Data.Odbc" \
	"$(run "$(choice System.Data.Odbc)" | grep -v '^[0-9]*) ' | sed 's/^Select provider: //')" \
	"$(printf '%s\n' 'Adjustable Race' 'Bearing Ball' 'BB Ball Bearing' 'Headset Ball Bearings' Blade \
		'LL Crankarm' 'ML Crankarm' 'HL Crankarm' 'Chainring Bolts' 'Chainring Nut')"
check "another provider is unsupported" "$(echo "$out" | sed -n 's/^Select provider: //p')" \
	"Selected provider is unsupported"

echo "$pass passed, $fail failed"
[ "$fail" -eq 0 ]
