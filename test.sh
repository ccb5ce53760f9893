#!/usr/bin/env bash
# Starts the site with run.sh, checks each endpoint with curl and stops the site; the last line is "N passed, N failed".
cd "$(dirname "$0")"
log=$(mktemp)
setsid ./run.sh > "$log" 2>&1 &
site=$!
trap 'kill -- -$site 2>/dev/null' EXIT
B=http://127.0.0.1:8080/WebService
for i in $(seq 300); do
    kill -0 $site 2>/dev/null && ! curl -sf -o /dev/null $B/Service.asmx || break
    sleep 1
done

passed=0
failed=0
check() { # name, expected answer, curl's arguments
    local got
    got=$(curl -s --max-time 60 "${@:3}")
    if [ "$got" = "$2" ]; then
        passed=$((passed + 1)); echo "ok: $1"
    else
        failed=$((failed + 1)); echo "FAILED: $1: ${got:0:300}"
    fi
}

P='[{"Id":1,"FirstName":"John","LastName":"Doe","Birthday":"1980-03-05"},{"Id":2,"FirstName":"Michael","LastName":"Crowd","Birthday":"1975-05-12"},{"Id":3,"FirstName":"Gunnar","LastName":"Rasmundsson","Birthday":"1982-12-07"},{"Id":4,"FirstName":"Alicia","LastName":"Mankind","Birthday":"1985-04-01"}]'
check "Service.asmx/GetPeople answers JSON" "{\"d\":$P}" -H 'Content-Type: application/json' $B/Service.asmx/GetPeople
check "SimpleScriptPageProxy.aspx/GetPeople answers JSONP" "Ext.cb({ d: $P });" "$B/SimpleScriptPageProxy.aspx/GetPeople?callback=Ext.cb"
check "helloworld.asmx/GetPeople answers JSONP" "cb({ d: $P });" "$B/helloworld.asmx/GetPeople?callback=cb"
for page in SimpleScriptPageProxy.aspx helloworld.asmx; do
    check "$page refuses an invalid callback" '({ d: "Invalid callback name.\nParameter name: callback" });' "$B/$page/GetPeople?callback=1bad"
    check "$page refuses a method that is no web method" 'cb({ d: "Method \u0027WebService4ExtJS.Service.ToString\u0027 not found." });' "$B/$page/ToString?callback=cb"
done

[ $failed -eq 0 ] || tail -n 20 "$log"
rm -f "$log"
echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
