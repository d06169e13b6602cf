#!/bin/bash
# Gives this machine the virtual PDF printer (CUPS + cups-pdf) that printing needs, when it is missing.
if ! lpstat -p PDF >/dev/null 2>&1; then
  if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups printer-driver-cups-pdf >/dev/null || exit 1
  fi
  pgrep -x cupsd >/dev/null || cupsd || exit 1
  for i in $(seq 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
  lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E && lpadmin -d PDF || exit 1
fi
