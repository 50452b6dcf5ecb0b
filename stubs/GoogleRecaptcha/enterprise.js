// Stand-in for Google's reCAPTCHA Enterprise script (https://www.google.com/recaptcha/enterprise.js),
// which is not reachable here. It offers the grecaptcha.enterprise calls GoogleRecaptchaUtils.js
// makes: render draws a checkbox, and ticking it hands a generated token to the callback.
(() => {
    const widgets = [];

    window.grecaptcha = {
        enterprise: {
            ready: callback => setTimeout(callback),
            render(container, parameters) {
                const element = typeof container === "string" ? document.getElementById(container) : container;
                const widget = { parameters, token: "", checkbox: document.createElement("input") };
                widget.checkbox.type = "checkbox";
                widget.checkbox.onchange = () => {
                    widget.token = widget.checkbox.checked ? `stand-in-${parameters.action}-${Date.now()}-${Math.random().toString(36).slice(2)}` : "";
                    if (widget.token) parameters.callback?.(widget.token);
                };
                const label = document.createElement("label");
                label.append(widget.checkbox, " I'm not a robot (reCAPTCHA stand-in)");
                element.append(label);
                return widgets.push(widget) - 1;
            },
            getResponse: (widgetId = 0) => widgets[widgetId]?.token ?? "",
            reset(widgetId = 0) {
                const widget = widgets[widgetId];
                if (widget) {
                    widget.checkbox.checked = false;
                    widget.token = "";
                }
            }
        }
    };
})();
