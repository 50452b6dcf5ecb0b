// Saves or opens file bytes sent by FileUtils (the byte[] arrives as a Uint8Array).
export function downloadFile(mimeType, bytes, fileName) {
    const url = URL.createObjectURL(new Blob([bytes], { type: mimeType }));
    const link = document.createElement("a");
    link.href = url;
    link.download = fileName;
    document.body.appendChild(link);
    link.click();
    link.remove();
    URL.revokeObjectURL(url);
}

// Returns an error text for the message box, or an empty string when the new tab opened.
export function openFile(mimeType, bytes) {
    const url = URL.createObjectURL(new Blob([bytes], { type: mimeType }));
    if (!window.open(url, "_blank")) {
        URL.revokeObjectURL(url);
        return "The file could not be opened in a new tab. Please allow pop-ups for this site and try again.";
    }
    // The new tab loads the blob asynchronously, so the URL is released only later.
    setTimeout(() => URL.revokeObjectURL(url), 60000);
    return "";
}
