#!/bin/bash
# Runs the program as users do on two UNC -f paths, one with a space, and checks the merged config
# and that a failure gives a non-zero exit code.
set -e
cd "$(dirname "$0")/.."
dotnet build src -o bin -v q -nologo
dir=$(mktemp -d /home/test.XXXXXX)
printf 'version: "3"\nservices:\n  web:\n    image: nginx\n' >"$dir/a.yml"
printf 'version: "3"\nservices:\n  web:\n    ports: ["8080:80"]\n' >"$dir/b c.yml"
unc='\\wsl$\Ubuntu'${dir//\//\\}
run() { PATH=$PWD/stubs:$PATH bin/docker-compose "$@" 2>&1; }
out=$(run -f "$unc\a.yml" -f "$unc\b c.yml" config) || true
run -f "$unc\none.yml" config >/dev/null && code=0 || code=$?
rm -rf "$dir"
pass=0
[[ $out == *"image: nginx"* && $out == *"published: 8080"* ]] && pass=$((pass+1)) || echo "$out"
((code)) && pass=$((pass+1)) || echo "a missing compose file gave exit code 0"
echo "$pass passed, $((2-pass)) failed"
((pass == 2))
