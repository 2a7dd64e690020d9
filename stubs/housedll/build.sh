#!/bin/sh
# Builds the housedll stand-in (see housedll.c) into the given folder (default: this folder).
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here}
gcc -shared -fPIC -o "$out/libhousedll.dll.so" "$here/housedll.c"
