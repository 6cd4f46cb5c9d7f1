#!/usr/bin/env bash
# Builds src, then runs the program as a user does, in a terminal with one key pressed,
# on a temperatura.csv written here, and checks the printed reports.
set -u
cd "$(dirname "$0")/.."
dotnet build src -nologo -v q || exit 1
dll=$PWD/src/bin/Debug/net10.0/Temperatura.dll
export DOTNET_SYSTEM_GLOBALIZATION_INVARIANT=1 TERM=dumb
passed=0 failed=0

run() { # run CSV-LINES: prints what the program printed
  local dir; dir=$(mktemp -d)
  printf 'godzina;minuta;temperatura\n%s\n' "$1" > "$dir/temperatura.csv"
  (cd "$dir" && printf x | script -qec "dotnet $dll" /dev/null) | tr -d '\r' | sed '1s/^x//' # the key's echo
  rm -rf "$dir"
}

check() { # check NAME BLOCK: passes when BLOCK stands in $out as whole lines
  if [[ $'\n'$out$'\n' == *$'\n'"$2"$'\n'* ]]; then passed=$((passed + 1)); else
    failed=$((failed + 1)); echo "FAIL: $1"; fi
}

out=$(run $'7;30;70\n9;15;81\n12;0;90\n14;5;95\n18;0;70')
check "classic report" 'Kod "klasyczny"
Srednia: 81.2
Srednia: 81.20
Minimum: 70
Maksimum: 95
Ilosc pomiarow powyzej temp. alarmowej: 2'
check "lambda report" 'Kod "Lambda"
Srednia: 81.20
Minimum: 70
Maksimum: 95
Ilosc pomiarow powyzej temp. alarmowej: 2'
today=$(date +%F)
check "tuple report" "Tuple, kod \"Lambda\"
Srednia: 81.20
Minimum: 70, godz.: 07:30:00
Minimum: 70, godz.: $today 07:30
Maksimum: 95, godz.: 14:05:00
Maksimum: 95, godz.: $today 14:05
Ilosc pomiarow powyzej temp. alarmowej: 2"

out=$(run $'7;0;50\n8;0;abc\n9;95\n10;0;60')
check "bad lines reported and not counted" "Blad w linii .... : The input string 'abc' was not in a correct format.
Kod \"klasyczny\"
Srednia: 55
Srednia: 55.00
Minimum: 50
Maksimum: 60
Ilosc pomiarow powyzej temp. alarmowej: 0


Kod \"Lambda\"
Srednia: 55.00
Minimum: 50
Maksimum: 60
Ilosc pomiarow powyzej temp. alarmowej: 0


Tuple, kod \"Lambda\"
Srednia: 55.00
Minimum: 50, godz.: 07:00:00
Minimum: 50, godz.: $today 07:00
Maksimum: 60, godz.: 10:00:00
Maksimum: 60, godz.: $today 10:00
Ilosc pomiarow powyzej temp. alarmowej: 0"

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
