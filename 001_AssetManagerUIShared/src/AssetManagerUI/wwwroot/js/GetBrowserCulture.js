// The browser's language, which RedirectToLogin and CultureSelector map to a culture.
export function getBrowserLocale() {
    return navigator.language;
}
