#!/bin/bash
# Stand-in for a printer: Debian's CUPS with the cups-pdf printer "PDF" as the default, so a
# print lands as a PDF file in ~/PDF. Starts cupsd when it is not running (printing its pid on
# stdout, for the caller to stop) and adds the printer once.
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    /usr/sbin/cupsd -f </dev/null >/dev/null 2>&1 & echo $!
    for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E 2>/dev/null
    lpadmin -d PDF
fi
