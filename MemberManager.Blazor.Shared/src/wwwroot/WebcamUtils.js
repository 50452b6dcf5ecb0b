// Shows the browser's camera in a video element and hands frames to WebcamUtils as PNG data URLs.
const streams = new Map();

export async function startVideo(videoElementId) {
    const stream = await navigator.mediaDevices.getUserMedia({ video: true, audio: false });
    streams.set(videoElementId, stream);
    const video = document.getElementById(videoElementId);
    video.srcObject = stream;
    await video.play();
}

export function getFrame(videoElementId, canvasElementId, dotNetRef) {
    const video = document.getElementById(videoElementId);
    const canvas = document.getElementById(canvasElementId);
    // The frame is scaled to the canvas size, which the component sets from DesiredImageWidth.
    canvas.getContext("2d").drawImage(video, 0, 0, canvas.width, canvas.height);
    return dotNetRef.invokeMethodAsync("ProcessImage", canvas.toDataURL("image/png"));
}

// The stream is kept by id, so it stops even when the video element has already left the page.
export function stopVideo(videoElementId) {
    streams.get(videoElementId)?.getTracks().forEach(track => track.stop());
    streams.delete(videoElementId);
}
