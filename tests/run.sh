#!/usr/bin/env bash
# Runs the built Scheduler as its users do, in a temporary home, and reads the log it writes.
cd "$(dirname "$0")/.." || exit 1
export HOME=$(mktemp -d)
unset XDG_DATA_HOME LD_LIBRARY_PATH
mkdir -p "$HOME/.local/share"
log="$HOME/.local/share\\IXVEVO\\IXVEVO External Control/HPSchedulerLog.log"
passed=0 failed=0
check() {
    if grep -qF -- "$2" "$3"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1: no '$2' in $3"; fi
}

build/Scheduler
check "no argument" "Warning Scheduler::Main - Argument is null" "$log"

# without the User32 stand-in FindWindow throws: LogException writes it, after the first run's lines
build/Scheduler hello
check "failure logged" "Error System.DllNotFoundException: Unable to load shared library 'User32.dll'" "$log"
check "log appended" "Argument is null" "$log"

LD_LIBRARY_PATH=stubs build/Scheduler "  héllo wörld  " > "$HOME/out"
check "message sent" "HiddenEventWindow: WM_COPYDATA dwData=100 cbData=14 lpData=héllo wörld" "$HOME/out"
check "message logged" "Informational Scheduler::Main - Message to be send : héllo wörld" "$log"
check "return logged" "Return val : 1" "$log"

rm -rf "$HOME"
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
