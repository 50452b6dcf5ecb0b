// Renders Google's reCAPTCHA Enterprise widget for GoogleEnterpriseRecaptcha. Google's script is
// loaded unless the page already has grecaptcha.enterprise.
let scriptLoaded;

function loadScript() {
    scriptLoaded ??= window.grecaptcha?.enterprise ? Promise.resolve() : new Promise((resolve, reject) => {
        const script = document.createElement("script");
        script.src = "https://www.google.com/recaptcha/enterprise.js?render=explicit";
        script.onload = resolve;
        script.onerror = () => {
            scriptLoaded = undefined;
            reject(new Error(`Could not load ${script.src}`));
        };
        document.head.appendChild(script);
    });
    return scriptLoaded;
}

export async function render(containerId, siteKey, action, dotNetRef) {
    await loadScript();
    await new Promise(resolve => grecaptcha.enterprise.ready(resolve));
    grecaptcha.enterprise.render(containerId, {
        sitekey: siteKey,
        action: action,
        callback: token => dotNetRef.invokeMethodAsync("ProcessToken", token)
    });
}

// Without a widget id Google resets the first widget on the page.
export function reset(dotNetRef) {
    grecaptcha.enterprise.reset();
    return dotNetRef.invokeMethodAsync("ProcessReset");
}
