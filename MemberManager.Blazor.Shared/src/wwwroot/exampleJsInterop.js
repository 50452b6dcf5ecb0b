// Loaded on demand by ExampleJsInterop.
export function showPrompt(message) {
    return prompt(message, "Type anything here");
}
