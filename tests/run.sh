#!/bin/bash
# Builds the app, its stand-ins and the tests, starts the stub server on a free local port with its
# own data and certificate, and runs the tests against it through the proxy variables.
set -e
cd "$(dirname "$0")/.."
dotnet build stubs/Server -c Release -nologo -v q
dotnet build tests/IWQG.Tests -nologo -v q
tmp=$(mktemp -d)
mkdir -p "$tmp/data" "$tmp/home"
dotnet stubs/Server/bin/Release/net10.0/Server.dll 0 "$tmp/state" "$tmp/cert.pem" > "$tmp/server.log" &
server=$!
trap 'kill $server; rm -rf "$tmp"' EXIT
until grep -q listening "$tmp/server.log"; do sleep 0.2; done
proxy=http://$(grep -o '127.0.0.1:[0-9]*' "$tmp/server.log")
unset NO_PROXY no_proxy ALL_PROXY all_proxy
HTTP_PROXY=$proxy http_proxy=$proxy HTTPS_PROXY=$proxy https_proxy=$proxy SSL_CERT_FILE=$tmp/cert.pem \
XDG_DATA_HOME=$tmp/data HOME=$tmp/home DOTNET_CLI_HOME=$HOME dotnet test tests/IWQG.Tests --no-build "$@"
