#!/usr/bin/env bash
# Starts the gateway stand-in on this machine and PelleNia against it.
#   bash PelleNia/start.sh [PORT [/tray]]
# The stand-in's accounts come from $PELLENIA_ACCOUNTS (lines "account md5-of-password");
# without it, one account "demo" with the password "demo" is made.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${1:-8090}
shift || true
dotnet build PelleNia.sln -v q -nologo
accounts=${PELLENIA_ACCOUNTS:-$HOME/.pellenia-accounts}
[ -f "$accounts" ] || echo "demo $(printf demo | md5sum | cut -d' ' -f1)" > "$accounts"

mono stubs/gateway/bin/Debug/net48/Gateway.exe "$port" "$accounts" &
gateway=$!
trap 'kill $gateway' EXIT

# PelleNia's server settings (its registry key, App.RegistryKey) point at the stand-in.
csharp -e "var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@\"Software\\Prisaren\\PelleNia\");
k.SetValue(\"ProxyServerName\", \"127.0.0.1\");
k.SetValue(\"ProxyServerPort\", \"$port\");
k.SetValue(\"InternalServerName\", \"127.0.0.1\");
k.SetValue(\"ConnectUrl\", \"/proxy.aspx\");
k.SetValue(\"InstantMessengerUrl\", \"http://127.0.0.1:$port/PickupMessages.aspx?PhoneNumber={0}\");
k.SetValue(\"VersionCheckUrl\", \"http://127.0.0.1:$port/{0}/version.txt\");
k.Close();"

# product.dat sits beside PelleNia.exe, which starts from that folder. Mono names another Mono
# process after its runtime binary, so the runtime runs under PelleNia's name: that is what
# MainForm's second-instance check looks for.
cd PelleNia/bin/Debug/net48
cp -f "$(readlink -f "$(command -v mono)")" PelleNia
if [ -n "${DISPLAY:-}" ]; then
	./PelleNia PelleNia.exe "$@"
else
	xvfb-run -a ./PelleNia PelleNia.exe "$@"
fi
