#!/bin/sh
# Stand-in for the port tool (PortMonitorFile5): adds a TCP/IP port to the spooler stand-in's
# store ($STUB_SPOOLER). Arguments: IP, port name, monitor file, protocol, destination port,
# queue, then six more monitor files. Exits non-zero when not given twelve arguments or when a
# port of that name is already there.
[ $# -eq 12 ] || exit 2
if awk -F '\t' -v name="$2" '$1 == "port" && $2 == name { found = 1 } END { exit !found }' "$STUB_SPOOLER"; then
	exit 1
fi
printf 'port\t%s\t%s\t%s\t%s\t%s\n' "$2" "$1" "$4" "$5" "$6" >> "$STUB_SPOOLER"
