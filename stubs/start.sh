#!/bin/bash
# Starts the program against the controller stand-in (CtrlStub.cs): builds both, joins the port
# /dev/ttyUSB9 through socat to the stand-in, and runs the program with the LD_PRELOAD helper
# (ptyioctl.c) that lets Mono's SerialPort open that pseudo-terminal. In the program pick the port
# /dev/ttyUSB9 in the link dialog ('порт связи'). The stand-in's exchange goes to stubs/ctrl.log.
set -e
cd "$(dirname "$0")/.."
dotnet build -v q -nologo stubs/CtrlStub.csproj
dotnet build -v q -nologo src/TTR01U25.csproj
gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
socat pty,raw,echo=0,link=/dev/ttyUSB9 EXEC:"mono stubs/bin/Debug/net48/CtrlStub.exe stubs/ctrl.txt 1 rtu" 2>stubs/ctrl.log &
trap 'kill $!' EXIT
sleep 1
LD_PRELOAD=$PWD/stubs/ptyioctl.so MONO_IOMAP=all mono src/bin/Debug/net48/TTR01U25.exe
