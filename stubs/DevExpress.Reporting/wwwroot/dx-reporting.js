// Stands in for the DevExpress reporting client script: the viewers hand their PDF to the browser to save or print.
window.DxReporting = {
    blob: function (base64) {
        const bytes = Uint8Array.from(atob(base64), c => c.charCodeAt(0));
        return URL.createObjectURL(new Blob([bytes], { type: 'application/pdf' }));
    },
    download: function (fileName, base64) {
        const a = document.createElement('a');
        a.href = DxReporting.blob(base64);
        a.download = fileName;
        a.click();
    },
    print: function (base64) {
        const w = window.open(DxReporting.blob(base64));
        if (w) w.onload = () => w.print();
    }
};

// The Blazor components' stand-in (stubs/DevExpress.Blazor) calls the browser here: a file input's dialog, a pane's rendered width.
window.DxBlazor = {
    click: element => element.click(),
    width: element => element.getBoundingClientRect().width
};
