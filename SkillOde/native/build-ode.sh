#!/usr/bin/env bash
# Builds single-precision ODE (Open Dynamics Engine) from Debian's own source
# package "ode" and leaves the shared library at native/libode.so, next to
# this script. Debian only ships a double-precision binary, hence this build.
# Meant for a fresh Debian machine (CI) running as root; safe to run twice.
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
OUT="$HERE/libode.so"

# Already built: nothing to do.
[ -f "$OUT" ] && exit 0

# Run as root, or through sudo when not root.
SUDO=""
[ "$(id -u)" -eq 0 ] || SUDO="sudo"

# Serialise concurrent runs with a lock on this directory, then check again:
# if another run finished while we waited, we are done.
exec 9<"$HERE"
flock 9
[ -f "$OUT" ] && exit 0

# 1) Enable source entries (deb-src) that mirror the machine's own binary
#    entries. No server name is written here: everything is copied from the
#    existing apt configuration.
SRC_NAME="build-ode-src"
LIST_DIR="/etc/apt/sources.list.d"
TMP_SOURCES="$(mktemp)"
TMP_LIST="$(mktemp)"
# deb822 files: copy each paragraph whose Types has "deb" (but no "deb-src"
# yet), changing its Types line to "deb-src".
for f in "$LIST_DIR"/*.sources; do
  [ -e "$f" ] && [ "$(basename "$f")" != "$SRC_NAME.sources" ] || continue
  awk 'BEGIN { RS = ""; ORS = "\n\n" }
       {
         n = split($0, line, "\n"); keep = 0; out = ""
         for (i = 1; i <= n; i++) {
           if (line[i] ~ /^Types:/) {
             if (line[i] ~ /[ \t]deb([ \t]|$)/ && line[i] !~ /deb-src/) keep = 1
             line[i] = "Types: deb-src"
           }
           out = out line[i] (i < n ? "\n" : "")
         }
         if (keep) print out
       }' "$f" >> "$TMP_SOURCES"
done
# One-line format files: turn every "deb ..." line into "deb-src ...".
for f in /etc/apt/sources.list "$LIST_DIR"/*.list; do
  [ -e "$f" ] && [ "$(basename "$f")" != "$SRC_NAME.list" ] || continue
  sed -n 's/^[[:space:]]*deb[[:space:]]/deb-src /p' "$f" >> "$TMP_LIST"
done
# Install the new files atomically (only if they have content).
for ext in sources list; do
  tmp="$TMP_SOURCES"; [ "$ext" = list ] && tmp="$TMP_LIST"
  if [ -s "$tmp" ]; then
    chmod 644 "$tmp"
    $SUDO mv -f "$tmp" "$LIST_DIR/$SRC_NAME.$ext"
  else
    rm -f "$tmp"
  fi
done

# 2) Refresh package lists and install the build tools only if missing.
export DEBIAN_FRONTEND=noninteractive
$SUDO apt-get update -q
if ! command -v cmake >/dev/null || ! command -v g++ >/dev/null ||
   ! command -v make >/dev/null || ! command -v dpkg-source >/dev/null; then
  $SUDO apt-get install -y -q --no-install-recommends cmake g++ make dpkg-dev
fi

# 3) Download the source package into a private temporary directory
#    (removed on exit) and unpack the upstream tarball with tar.
WORK="$(mktemp -d)"
trap 'rm -rf "$WORK"' EXIT
cd "$WORK"
apt-get source --download-only ode
tar -xzf ode_*.orig.tar.gz
SRC="$(find "$WORK" -mindepth 2 -maxdepth 2 -name CMakeLists.txt -printf '%h\n' | head -n1)"

# 4) Configure and build: single precision, shared library, no demos/tests.
cmake -S "$SRC" -B "$WORK/build" \
  -DODE_DOUBLE_PRECISION=OFF \
  -DBUILD_SHARED_LIBS=ON \
  -DODE_WITH_DEMOS=OFF \
  -DODE_WITH_TESTS=OFF \
  -DCMAKE_BUILD_TYPE=Release
make -C "$WORK/build" -j"$(nproc)"

# 5) Copy the real library file (following libode.so -> libode.so.X
#    symlinks) next to the final place, then rename it into place in one step.
LIB="$(find "$WORK/build" -name 'libode*.so' | head -n1)"
[ -n "$LIB" ] || { echo "build-ode.sh: no libode*.so was built" >&2; exit 1; }
cp -L "$LIB" "$OUT.tmp.$$"
mv -f "$OUT.tmp.$$" "$OUT"
echo "build-ode.sh: built $OUT"
