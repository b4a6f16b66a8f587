#!/usr/bin/env bash
# Lab network for the controller stand-in (stands in for the plant network with its controllers):
# two network namespaces joined by a veth pair, the program's side (xenax-prog, 10.77.0.1/24,
# no other card) and the controllers' side (xenax-ctl), where ControllerStandIn plays the
# controllers of a file. Nothing leaves this machine. Needs root and iproute2.
#   lab.sh start [CONTROLLERS_FILE]   make the namespaces, start the stand-in (log: $LAB_DIR/standin.log)
#   lab.sh run COMMAND...             run a command in the program's namespace
#   lab.sh app                        start the installer there (on $DISPLAY, else under xvfb-run)
#   lab.sh stop                       end the stand-in, remove the namespaces
set -eu
here=$(cd "$(dirname "$0")" && pwd)
LAB_DIR=${LAB_DIR:-/tmp/xenax-lab}
PROG=xenax-prog CTL=xenax-ctl
standin=$here/ControllerStandIn/bin/Release/net48/ControllerStandIn.exe
app=$here/../src/bin/Release/net48/XENAX_Ethernet_Installer.exe
export MONO_IOMAP=all

case "${1:-}" in
start)
    file=$(realpath "${2:-$here/controllers.txt}")
    "$0" stop >/dev/null 2>&1 || true
    mkdir -p "$LAB_DIR"
    ip netns add $PROG
    ip netns add $CTL
    ip link add veth-prog netns $PROG type veth peer name veth-ctl netns $CTL
    ip -n $PROG addr add 10.77.0.1/24 dev veth-prog
    ip -n $PROG link set lo up
    ip -n $PROG link set veth-prog up
    ip -n $CTL link set lo up
    ip -n $CTL link set veth-ctl up
    # an address of the device itself (scope link, so a flush of the controllers keeps it)
    # holds the route to the program side
    ip -n $CTL addr add 10.77.0.250/24 dev veth-ctl scope link
    ip netns exec $CTL mono "$standin" "$file" veth-ctl >"$LAB_DIR/standin.log" 2>&1 &
    echo $! >"$LAB_DIR/standin.pid"
    for _ in $(seq 50); do grep -q "^stand-in:" "$LAB_DIR/standin.log" && break; sleep 0.2; done
    cat "$LAB_DIR/standin.log"
    ;;
run)
    shift
    exec ip netns exec $PROG "$@"
    ;;
app)
    if [ -n "${DISPLAY:-}" ]; then
        exec ip netns exec $PROG mono "$app"
    fi
    exec xvfb-run -a -s "-screen 0 1400x900x24" ip netns exec $PROG mono "$app"
    ;;
stop)
    if [ -f "$LAB_DIR/standin.pid" ]; then
        kill "$(cat "$LAB_DIR/standin.pid")" 2>/dev/null || true
        rm -f "$LAB_DIR/standin.pid"
    fi
    ip netns pids $CTL 2>/dev/null | xargs -r kill 2>/dev/null || true
    ip netns pids $PROG 2>/dev/null | xargs -r kill 2>/dev/null || true
    ip netns del $PROG 2>/dev/null || true
    ip netns del $CTL 2>/dev/null || true
    ;;
*)
    sed -n '2,10p' "$0"
    exit 2
    ;;
esac
