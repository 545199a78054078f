#!/bin/sh
# Stand-in for the default web browser: records each URL it is given instead of opening it.
log="${STANDIN_BROWSER_LOG:-$HOME/standin-browser.log}"
printf '%s\n' "$*" >> "$log"
echo "stand-in browser: $*"
