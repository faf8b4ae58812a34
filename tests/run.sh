#!/bin/bash
# Runs the program as users do on two UNC -f paths and checks the merged config.
set -e
cd "$(dirname "$0")/.."
dotnet build src -o bin -v q -nologo
dir=$(mktemp -d /home/test.XXXXXX)
printf 'version: "3"\nservices:\n  web:\n    image: nginx\n' >"$dir/a.yml"
printf 'version: "3"\nservices:\n  web:\n    ports: ["8080:80"]\n' >"$dir/b.yml"
unc='\\wsl$\Ubuntu'${dir//\//\\}
out=$(PATH=$PWD/stubs:$PATH bin/docker-compose -f "$unc\a.yml" -f "$unc\b.yml" config 2>&1) || true
rm -rf "$dir"
if [[ $out == *"image: nginx"* && $out == *"published: 8080"* ]]; then
    echo "1 passed, 0 failed"
else
    echo "$out"
    echo "0 passed, 1 failed"
    exit 1
fi
