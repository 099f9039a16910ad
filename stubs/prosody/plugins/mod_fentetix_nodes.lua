-- Part of the stand-in Jabber server setup: creates the pubsub nodes the FenteTix client
-- subscribes to, with an open publish model (plain users may not create nodes in prosody).
local service = module:depends("pubsub").get_service();

for _, node in ipairs(module:get_option_array("fentetix_nodes", {})) do
	local ok, err = service:create(node, true, { publish_model = "open" });
	module:log("info", "Node %s: %s", node, ok and "created" or tostring(err));
end
