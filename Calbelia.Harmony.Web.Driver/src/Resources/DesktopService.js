// The page's side of the desktop service: SLDesktopService evaluates this script in the page, then
// JavaScriptConnector looks the JS* functions up on the window and calls them. They hand each call
// on to the desktop service's browser plug-in, the object element ieObj.
var ieObj = null;

function JSInitIEPlugin() {
    if (ieObj == null) {
        try {
            var element = document.createElement("object");
            element.id = "ieObj";
            element.type = "application/x-desktopservice-plugin";
            element.width = 0;
            element.height = 0;
            document.body.appendChild(element);
            ieObj = document.getElementById("ieObj");
        } catch (e) {
            ieObj = null;
        }
    }
    // Without the plug-in installed the element has none of its methods.
    return ieObj != null && typeof ieObj.PerformOperation != "undefined";
}

function JSGetAttribute(key) {
    return ieObj.GetAttribute(key);
}

function JSGetRemote() {
    return ieObj.GetRemote();
}

function JSAddUsbDevice(vendorId, productId) {
    return ieObj.AddUsbDevice(vendorId, productId);
}

function JSPerformOperation(deviceId, request, responsePacketNumber, timeout, endPacket) {
    return ieObj.PerformOperation(deviceId, request, responsePacketNumber, timeout, endPacket);
}

function JSCancelCommand(deviceId) {
    return ieObj.CancelCommand(deviceId);
}
