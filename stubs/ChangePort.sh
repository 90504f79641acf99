#!/bin/sh
# Stand-in for the change tool (PortMonitorFile6): sets a printer's port in the spooler
# stand-in's store ($STUB_SPOOLER). Arguments: printer name, port name. Exits non-zero when the
# printer or the port is not in the store.
[ $# -eq 2 ] || exit 2
awk -F '\t' -v OFS='\t' -v printer="$1" -v port="$2" '
	$1 == "port" && $2 == port { portFound = 1 }
	$1 == "printer" && $2 == printer { $3 = port; printerFound = 1 }
	{ print }
	END { exit !(portFound && printerFound) }' "$STUB_SPOOLER" > "$STUB_SPOOLER.new" &&
	mv "$STUB_SPOOLER.new" "$STUB_SPOOLER"
status=$?
rm -f "$STUB_SPOOLER.new"
exit $status
