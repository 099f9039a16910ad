-- Stand-in setup for the FenteTix Jabber server: Debian's prosody (0.12), loopback only.
-- Start with stubs/prosody/start.sh. Data and log go to $FENTETIX_PROSODY_DIR
-- (default /tmp/fentetix-prosody).

local dir = ENV_FENTETIX_PROSODY_DIR or "/tmp/fentetix-prosody"

run_as_root = true
data_path = dir
certificates = dir -- no TLS; only keeps prosody from looking for a certs folder
log = { info = dir .. "/prosody.log"; error = dir .. "/prosody.err" }
plugin_paths = { CFG_CONFIGDIR .. "/plugins" }

interfaces = { "127.0.0.1" }
c2s_interfaces = { "127.0.0.1" }
c2s_ports = { 5222 }
c2s_require_encryption = false
allow_unencrypted_plain_auth = true
allow_registration = true

modules_enabled = { "disco"; "roster"; "saslauth"; "register" }
-- posix is loaded by default on Linux (it refuses root and daemonizes); no server-to-server links.
modules_disabled = { "posix"; "s2s"; "s2s_auth_certs" }

VirtualHost "localhost"

Component "pubsub.localhost" "pubsub"
    -- Creates the FenteTix nodes at start, open to every user for publishing.
    modules_enabled = { "fentetix_nodes" }
    fentetix_nodes = { "fentetix/incidents/list"; "fentetix/avl" }
