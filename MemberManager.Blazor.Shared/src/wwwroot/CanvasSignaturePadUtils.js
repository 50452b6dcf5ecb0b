// Binds signature_pad (copied from the npm package into lib/ by the build) to canvases for
// CanvasSignaturePadUtils.
let scriptLoaded;

export function ensureSignaturePadScriptIsLoaded() {
    scriptLoaded ??= new Promise((resolve, reject) => {
        const script = document.createElement("script");
        script.src = new URL("./lib/signature_pad.umd.min.js", import.meta.url).href;
        script.onload = resolve;
        script.onerror = () => {
            scriptLoaded = undefined;
            reject(new Error(`Could not load ${script.src}`));
        };
        document.head.appendChild(script);
    });
    return scriptLoaded;
}

// The pad itself is returned: it has the toDataURL, clear, isEmpty and off that the C# side calls.
export function getSignaturePadInstance(canvasElementId, dotNetRef) {
    const signaturePad = new SignaturePad(document.getElementById(canvasElementId));
    signaturePad.addEventListener("endStroke",
        () => dotNetRef.invokeMethodAsync("OnEndStroke", signaturePad.toDataURL()));
    return signaturePad;
}
