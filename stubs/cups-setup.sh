#!/bin/sh
# STAND-IN for an office printer: sets up Debian's CUPS with printer-driver-cups-pdf as the default
# printer "PDF", which File > Print uses (mono's System.Drawing.Printing talks to libcups).
# Installs nothing (needs the packages cups, printer-driver-cups-pdf). Idempotent: starts cupsd if
# it is not running and adds the printer if it is missing. The PDFs go to ~/PDF of the user that
# prints (as root: /root/PDF; see "Out" in /etc/cups/cups-pdf.conf).
#
# Mono sends a landscape job as PostScript already laid out landscape and also asks CUPS for
# "landscape", so CUPS's pstops filter would turn pages 2 and on a second time. The printer's PPD
# is the cups-pdf one with the PostScript passed on as it is (no pstops).
set -e
if ! lpstat -r 2>/dev/null | grep -qx "scheduler is running"; then
	/usr/sbin/cupsd
	i=0
	until lpstat -r 2>/dev/null | grep -qx "scheduler is running"; do
		i=$((i + 1)); [ $i -gt 50 ] && { echo "cupsd did not start" >&2; exit 1; }
		sleep 0.2
	done
fi
filter='*cupsFilter: "application/postscript 0 -"'
if ! grep -qF "$filter" /etc/cups/ppd/PDF.ppd 2>/dev/null; then
	ppd=$(mktemp)
	sed "s|^\*% cupsFilter:.*|$filter|" /usr/share/ppd/cups-pdf/CUPS-PDF_noopt.ppd > "$ppd"
	lpadmin -p PDF -E -v cups-pdf:/ -P "$ppd"
	rm -f "$ppd"
fi
lpadmin -d PDF
