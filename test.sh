#!/usr/bin/env bash
# Builds the whole solution, starts the site on a fresh copy, runs every test, stops the site.
set -euo pipefail
cd "$(dirname "$0")"
export SITE_DIR=$(mktemp -d)
export IXVARA_SITE=$SITE_DIR IXVARA_URL=http://127.0.0.1:8089
trap 'bash site.sh stop; rm -rf "$SITE_DIR"' EXIT
bash site.sh start 8089
dotnet test IxvaRa.sln
