/*
 * Settings for a modal dialog: its element id, title, button labels and CSS classes for each part.
 * The defaults give the id exampleModal, the modal-xl content class and a close button that is
 * shown.
 */
namespace Modules.Ticket.Blazor.Shared
{
    public class ModalParameters
    {
        public string Id { get; set; } = "exampleModal";
        public string Title { get; set; } = "ModalTitle";
        public string OkContent { get; set; } = "ذخیره";
        public string? ModalClass { get; set; }
        public string? ModalDialogClass { get; set; }
        public string? ModalHeaderClass { get; set; }
        public string? ModalBodyClass { get; set; }
        public string? ModalFooterClass { get; set; }
        public string CancelContent { get; set; } = "بستن";
        public string ModalContentClass { get; set; } = "modal-xl";
        public bool HideCloseButton{ get; set; } 
    }
}
