// Drop zone of the Upload component: files dropped on it go into its hidden file input, whose
// change event Blazor's InputFile reads.
export function initializeFileDropZone(dropZoneElement) {
    const inputFile = document.getElementById('hiddenFileInput');

    function onDrop(e) {
        e.preventDefault();
        inputFile.files = e.dataTransfer.files;
        inputFile.dispatchEvent(new Event('change', { bubbles: true }));
    }

    dropZoneElement.addEventListener('drop', onDrop);

    return {
        dispose: () => dropZoneElement.removeEventListener('drop', onDrop)
    };
}
