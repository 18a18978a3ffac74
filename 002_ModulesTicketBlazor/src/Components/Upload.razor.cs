/*
 * Lets the user pick files through a hidden file input or a drop zone, reads each picked file into
 * base64, keeps it in the bound request, and then tells the parent through FilesChanged. Three
 * collections move together: _SelectedFiles holds the browser files, Files.FileAttributes holds
 * the base64 entries, and _FileNames drives the chip list rendered above the drop zone. Adding and
 * removing both match files by name. A JavaScript module is loaded after the first render and set
 * up on the drop-zone element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Modules.Ticket.Blazor.Layout;
using Modules.Ticket.Blazor.Services;
using Melvelin.Shared.FileStoring.AbpBlobs;
using Melvelin.Ticketing.Gateway.Blazor.Utilities;

namespace Modules.Ticket.Blazor.Components;

public class Upload : ComponentBase
{
    [Inject]
    private IJSRuntime JSRuntime { get; set; }
	/// <summary>
	/// CSS class appended to the drop zone; the drag handlers switch it between file-drop-area and
	/// empty.
	/// </summary>
	public string DragClass { get; set; } = "";

	[Parameter]
	public EventCallback<Melvelin.Shared.FileStoring.AbpBlobs.UploadBase64Request> FilesChanged { get; set; }
	/// <summary>
	/// Mutated in place on add and remove. The default targets a fixed container id with an empty
	/// attribute list until a parent binds its own request.
	/// </summary>
	[Parameter]
	public UploadBase64Request Files { get; set; } = new UploadBase64Request
	{
		BlobContainerId = Guid.Parse("42EABCD1-6634-BF9D-4B39-3A13227B8EB7"),
		FileAttributes = new()
	};

	/// <summary>
	/// Both module references are set only on first render and held so DisposeAsync can release
	/// them.
	/// </summary>
	private IJSObjectReference? _module;
	private IJSObjectReference? _dropZoneInstance;
	ElementReference dropZoneElement;

	private List<IBrowserFile> _SelectedFiles { get; set; } = [];
	private List<string> _FileNames { get; set; } = [];

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<style>\r\n\t.file-drop-area {\r\n\t\tborder: 2px dashed red;\r\n\t\tpadding: 20px;\r\n\t\ttext-align: center;\r\n\t\tcursor: pointer;\r\n\t\tbackground-color:aquamarine;\r\n\t}\r\n\r\n\t\t.file-drop-area p {\r\n\t\t\tmargin: 0;\r\n\t\t}\r\n\r\n</style>\r\n\r\n");
		builder.OpenElement(1, "ol");
		builder.AddAttribute(2, "class", "mt-2 flex flex-wrap gap-2 align-items-center");
		if (_FileNames.Count > 0)
		{
			foreach (var name in _FileNames)
			{
				builder.OpenElement(3, "li");
				builder.AddAttribute(4, "class", "flex align-items-center my-1 px-2 py-1 w-max border-1 border-300 max-w-10rem\r\n                border-round-lg text-xs text-500");
				builder.OpenElement(5, "span");
				builder.OpenComponent<Label>(6);
				builder.AddComponentParameter(7, "Value", name);
				builder.AddComponentParameter(8, "StyleClass", "multiline-ellipsis_2 mw-100 ");
				builder.AddComponentParameter(9, "Style", "color:#0D6EFD !important;");
				builder.CloseComponent();
				builder.CloseElement();
				builder.AddMarkupContent(10, "\r\n\t\t\t\t");
				builder.OpenElement(11, "button");
				// Each iteration's lambda captures its own name, so every remove button drops only
				// its own file.
				builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { RemoveItemFromSelectedFiles(name); }));
				builder.AddAttribute(13, "title", "حذف");
				builder.AddAttribute(14, "class", "ml-3 toolbar-button");
				builder.OpenComponent<CloseIcon>(15);
				builder.CloseComponent();
				builder.CloseElement();
				builder.CloseElement();
			}
		}
		builder.CloseElement();
		builder.AddMarkupContent(16, "\r\n");
		builder.OpenElement(17, "div");
		builder.AddAttribute(18, "class", "border-dashed border-2 w-full border-300 border-round flex align-items-center justify-content-center p-3 " + DragClass);
		// Cancelling dragover and drop keeps the browser from opening the dropped file itself;
		// dragover must be cancelled for the zone to accept a drop at all.
		builder.AddEventPreventDefaultAttribute(19, "ondrop", true);
		builder.AddEventPreventDefaultAttribute(20, "ondragover", true);
		builder.AddAttribute(21, "ondragover", EventCallback.Factory.Create<DragEventArgs>(this, HandleDragOver));
		builder.AddAttribute(22, "ondrag", EventCallback.Factory.Create<DragEventArgs>(this, HandleDrag));
		// The captured element is handed to the JavaScript drop-zone setup after the first render.
		builder.AddElementReferenceCapture(23, value => dropZoneElement = value);
		builder.OpenComponent<FlexLayout>(24);
		builder.AddComponentParameter(25, "Vertical", true);
		builder.AddAttribute(26, "ChildContent", (RenderFragment)(content =>
		{
			content.OpenComponent<UploadFileIcon>(27);
			content.CloseComponent();
			content.AddMarkupContent(28, "\r\n\t\t");
			content.OpenElement(29, "div");
			content.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TriggerFileInput));
			content.AddAttribute(31, "class", "cursor-pointer gap-10 align-text-bottom text-400");
			content.AddMarkupContent(32, "\r\n\t\t\tفایل خود را اینجا بکشید یا\r\n\t\t\t");
			content.AddMarkupContent(33, "<span class=\"font-bold underline text-700\">کلیک کنید.</span>");
			content.CloseElement();
		}));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(34, "\r\n");
		builder.OpenComponent<InputFile>(35);
		// This id must match the one TriggerFileInput passes to JavaScript, since the input is
		// hidden and opens only through that call.
		builder.AddComponentParameter(36, "id", "hiddenFileInput");
		builder.AddComponentParameter(37, "style", "display: none;");
		builder.AddComponentParameter(38, "multiple", true);
		builder.AddComponentParameter(39, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnFileInputChange));
		builder.CloseComponent();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		// Only on first render, because dropZoneElement is not captured before the element has
		// been rendered.
		if (firstRender)
		{
			_module = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./js/upload.js");
			_dropZoneInstance = await _module.InvokeAsync<IJSObjectReference>("initializeFileDropZone", dropZoneElement);
		}
	}
	void RemoveItemFromSelectedFiles(string name)
	{
		// Names are unique in the selection because OnFileInputChange skips repeats, so the first
		// match by name is the only one.
		var file = _SelectedFiles?.FirstOrDefault(s => s.Name == name);
		var blobItem = Files.FileAttributes.FirstOrDefault(f => f.FileName == name);

		_SelectedFiles?.Remove(file);
		Files.FileAttributes.Remove(blobItem);
		_FileNames.Remove(name);

		RaiseFilesChanged();
	}

	async Task RaiseFilesChanged()
	{
		await FilesChanged.InvokeAsync(Files);
	}

	private async Task TriggerFileInput()
	{
		// Calls a global function, not one on _module, passing the hidden InputFile's id.
		await JSRuntime.InvokeVoidAsync("triggerFileInput", "hiddenFileInput");
	}
	private async Task HandleDrag(DragEventArgs e)
	{
		DragClass = "file-drop-area";
	}

	private async Task HandleDragOver(DragEventArgs e)
	{
		DragClass = "";
	}


	private async Task OnFileInputChange(InputFileChangeEventArgs e)
	{
		Console.WriteLine("test");
		// The limit applies to one selection, not to the total. Picking 6 at once adds nothing,
		// while picking 3 with 4 already kept adds all 3.
		if (e.FileCount > 5)
		{
			ToastService.Show("تعداد انتخاب فایل چندتایی حداکثر 5 عدد میباشد.");
			return;
		}

		var files = e.GetMultipleFiles().ToList();

		// Empty files are skipped, and a name already selected is ignored, so picking the same
		// file again adds no second entry.
		foreach (var item in files.Where(fileItem => fileItem.Size > 0))
		{
			if (!_SelectedFiles.Any(c => c.Name.Equals(item.Name)))
			{
				Files.FileAttributes.Add(new Blob64Request
				{
					FileName = item.Name,
					FileBase64 = await item.ToBase64Async(),
					SizeType = SizeTypeStatuses.Normal
				});
				// Kept only once it has been read, so a file whose read fails is not listed.
				_SelectedFiles.Add(item);
			}
		}

		// Rebuilt from _SelectedFiles, so the chip list follows selection order and holds only
		// files that were kept.
		_FileNames = _SelectedFiles.Select(f => f.Name).ToList();
		RaiseFilesChanged();
	}


	public async ValueTask DisposeAsync()
	{
		// The JavaScript drop zone is told to tear down before its reference is released; the
		// module is released after it.
		if (_dropZoneInstance != null)
		{
			await _dropZoneInstance.InvokeVoidAsync("dispose");
			await _dropZoneInstance.DisposeAsync();
		}

		if (_module is not null)
		{
			await _module.DisposeAsync();
		}
	}
}
