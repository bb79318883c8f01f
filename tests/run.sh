#!/bin/bash
cd "$(dirname "$0")/.." || exit 1
for p in src stubs/SolrarexLauncher; do dotnet build $p -o build >/dev/null || exit 1; done
b=$PWD/build pass=0 fail=0
check() { if eval "$1"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
alive() { ps -p "$1" -o stat= | grep -qv Z; }
line() { for i in $(seq 100); do sed -n $1p launcher.log 2>/dev/null | grep . && return; sleep 0.1; done; }
start() { cd "$(mktemp -d)" && cp "$b/SolrarexLauncher.exe" .; }
rename() { MONO_IOMAP=all mono "$b/LauncherRenamer.exe" &>out; }

# Update: the old launcher is closed, the .new file replaces it and is started.
start
cp "$(readlink -f "$(command -v mono)")" SolrarexLauncher
(./SolrarexLauncher SolrarexLauncher.exe &>/dev/null &)
old=$(line 1)
{ cat SolrarexLauncher.exe; echo new; } >expected
cp expected SolrarexLauncher.exe.new
rename; new=$(line 2)
check '[ ! -e SolrarexLauncher.exe.new ]'
check 'cmp -s SolrarexLauncher.exe expected'
check '! alive $old'
check '[ "$new" ] && alive $new'
kill $old $new 2>/dev/null

# No update: nothing is changed or started.
start
check 'rename && cmp -s SolrarexLauncher.exe "$b/SolrarexLauncher.exe"'
check '[ ! -e launcher.log ]'

# Failed swap: error shown, exit code 1.
rm S*; mkdir SolrarexLauncher.exe; >SolrarexLauncher.exe.new
check '! rename && [ -s out ]'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
