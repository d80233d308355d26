#!/bin/bash
# Installs, then starts IxneRio under Mono. Paths in the code use backslashes (MONO_IOMAP=all),
# numbers are written in the current culture (LC_ALL=C), the serial pseudo-terminal of the
# controller stand-in opens through libptyfix.so, and the fonts beside the exe work through
# libgdiplusfix.so (MONO_CONFIG).
set -e
cd "$(dirname "$0")"
./install.sh
cd src/bin/Debug/net48
MONO_IOMAP=all LC_ALL=C MONO_CONFIG="$PWD/../../../../stubs/gdiplusfix/mono.config" LD_PRELOAD="$PWD/../../../../stubs/ptyfix/libptyfix.so" exec mono IxneRio.exe
