#!/bin/bash
# Builds IxneRio and puts what it reads where it looks:
#   data/      -> the data folder (CommonApplicationData/IxneRio = /usr/share/IxneRio under Mono);
#                 files already there are kept, so the user's own settings survive
#   graphics/  -> graphics/ beside the exe, and fonts/ beside the exe from Debian's font packages:
#                 one file per family, as LoadAppFonts pairs file j with family j
#   GDI+ (Image.FromFile) takes the program's backslash paths literally, so each shipped image is
#   also linked under that literal name
#   stubs/ptyfix -> libptyfix.so, which lets Mono open a serial pseudo-terminal
#   stubs/fonts -> Times New Roman, the Windows font the code names, as Liberation Serif renamed by
#                 a fontconfig rule
#   stubs/gdiplusfix -> libgdiplusfix.so, which makes the fonts of the private font collection
#                 usable, and mono.config (the system's Mono config with gdiplus mapped to it)
# Usage: ./install.sh [extra app folder ...]   (the test output folder is passed by the tests)
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/ptyfix/libptyfix.so stubs/ptyfix/ptyfix.c -ldl
gcc -shared -fPIC -o stubs/gdiplusfix/libgdiplusfix.so stubs/gdiplusfix/gdiplusfix.c -ldl -Wl,--no-as-needed -l:libgdiplus.so.0 -l:libpangoft2-1.0.so.0 -l:libfontconfig.so.1 -l:libglib-2.0.so.0
sed "s|\"libgdiplus.so.0\"|\"$PWD/stubs/gdiplusfix/libgdiplusfix.so\"|" /etc/mono/config > stubs/gdiplusfix/mono.config
dotnet build src/IxneRio.csproj -v q -nologo
mkdir -p /usr/local/share/fonts/IxneRio
cp /usr/share/fonts/truetype/liberation/LiberationSerif-*.ttf /usr/local/share/fonts/IxneRio/
cp stubs/fonts/30-ixnerio-times-new-roman.conf /etc/fonts/conf.d/
fc-cache -f /usr/local/share/fonts
DATADIR=/usr/share/IxneRio
mkdir -p "$DATADIR"
cp -rn data/. "$DATADIR/"
(cd data && find . -type f \( -name '*.jpg' -o -name '*.png' -o -name '*.bmp' \)) | while read -r F; do
    ln -sfn "$DATADIR/${F#./}" "/usr/share\\IxneRio\\$(echo "${F#./}" | tr / '\\')"
done
for APPDIR in src/bin/Debug/net48 "$@"; do
    mkdir -p "$APPDIR/fonts" "$APPDIR/graphics"
    cp -n graphics/* "$APPDIR/graphics/"
    ln -sfn fonts "$APPDIR/\\fonts"
    ln -sfn "$(basename "$APPDIR")/fonts" "$APPDIR\\fonts"
    for F in dejavu/DejaVuSans dejavu/DejaVuSansMono dejavu/DejaVuSerif freefont/FreeMono freefont/FreeSans freefont/FreeSerif \
        liberation/LiberationMono-Regular liberation/LiberationSans-Regular liberation/LiberationSansNarrow-Regular liberation/LiberationSerif-Regular; do
        cp -n "/usr/share/fonts/truetype/$F.ttf" "$APPDIR/fonts/"
    done
done
