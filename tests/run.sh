#!/usr/bin/env bash
# Builds every part and runs all the tests under Mono: bash tests/run.sh
set -euo pipefail
cd "$(dirname "$0")/.."
make -s -C stubs
dotnet build SellazaGist.sln -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
# Mono's registry for LocalMachine, fresh for each run, so that tests write no machine keys
export MONO_REGISTRY_PATH=$(mktemp -d)
trap 'rm -rf "$MONO_REGISTRY_PATH"' EXIT
export LD_LIBRARY_PATH=$PWD/stubs
# The Windows Forms dialogs need a display
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -nolisten tcp >/dev/null 2>&1 &
  xvfb=$!
  trap 'kill $xvfb; rm -rf "$MONO_REGISTRY_PATH"' EXIT
  export DISPLAY=:99
  sleep 1
fi
cd tests/bin/Debug/net48
set +e
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests.dll -noshadow | tee xunit.out
rc=${PIPESTATUS[0]}
# The plain closing line: N passed, N failed
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' xunit.out |
  while read -r total errors failed skipped; do
    echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
  done
exit "$rc"
