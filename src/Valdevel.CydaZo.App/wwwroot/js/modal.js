// Opens and closes the native dialog that the Modal component renders.
window.modalInterop = {
    showModal: function (dialog) {
        if (dialog && !dialog.open) {
            dialog.showModal();
        }
    },
    close: function (dialog) {
        if (dialog && dialog.open) {
            dialog.close();
        }
    }
};
