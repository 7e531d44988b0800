#!/bin/sh
# Stand-in instrument: listens on 127.0.0.1 (port $1, default 5025) and sends back every byte it receives.
exec socat TCP-LISTEN:"${1:-5025}",bind=127.0.0.1,reuseaddr,fork EXEC:cat
