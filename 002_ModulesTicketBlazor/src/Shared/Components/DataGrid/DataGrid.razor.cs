/*
 * Renders a generic table for a list of items, with an optional checkbox column, a row-number
 * column, expandable sub-rows and a paging footer. Parameters arrive through SetParametersAsync,
 * which calls InitDataGrid whenever a non-null DataSource is in the set. InitDataGrid fills
 * TotalRecords, builds the auto-detected header names and the column count, and, when no
 * RowTemplate is given, turns each item into a list of property strings. BuildRenderTree then
 * takes the header from GridColumns or those names, and the body from the empty text, RowTemplate
 * rows, generated rows or skeleton rows. Clicks, checkboxes and the paginator update
 * SelectedItems, activeItems, CurrentPage or PageSize and report them through the EventCallback
 * parameters.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.RenderTree;
using Melvelin.Shared.Client.Views.RadzenBlazor.DataGrids;
using System.ComponentModel;
using System.Reflection;

namespace Modules.Ticket.Blazor.Shared.Components.DataGrid
{
	public partial class DataGrid<TableItemType> : ComponentBase
	{
		/// <summary>
		/// Emits the whole table in one pass. The renderer diffs by the sequence number in each
		/// call, and each number is fixed per source position, so a newly added element needs its
		/// own constant number rather than a computed one. The same scope attribute string goes on
		/// every element so the component's scoped styles reach it, and elements added here need it
		/// too.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
    __builder.OpenElement(0, "div");
    __builder.AddAttribute(1, "class", "table-responsive scroll-custom grid-view");
    __builder.AddAttribute(2, "b-dfelooq3vd");
    __builder.OpenElement(3, "table");
    // TableClass is appended after the fixed classes, so an empty TableClass leaves only those
    // plus a trailing space.
    __builder.AddAttribute(4, "class", "table table table-fixed " + 
#nullable restore
#line 6 "DataGrid.razor"
                                                                TableClass

#line default
#line hidden
#nullable disable
   + "");
    __builder.AddAttribute(5, "b-dfelooq3vd");
    __builder.OpenElement(6, "thead");
    // The inline sticky style keeps the header row visible while the body scrolls inside the
    // wrapper, and the z-index keeps it above the row content.
    __builder.AddAttribute(7, "style", "position:sticky; top:0; background:#fff; z-index:5;");
    __builder.AddAttribute(8, "b-dfelooq3vd");
    __builder.OpenElement(9, "tr");
    __builder.AddAttribute(10, "b-dfelooq3vd");
#nullable restore
#line 9 "DataGrid.razor"
     // GridColumns takes priority over DataSource for the header. With GridColumns, the selection
     // and row-number header cells are drawn here. Without it, the auto-detected names are used,
     // and they already include the row-number header.
     if (GridColumns != null)
	{
		
#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "DataGrid.razor"
		 if (EnableRowSelection)
		{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(11, "th");
    __builder.AddAttribute(12, "scope", "col");
    // The style is the custom style, a space, then the width rule. For example, an empty custom
    // style with width 80px gives " width:80px;".
    __builder.AddAttribute(13, "style", 
#nullable restore
#line 13 "DataGrid.razor"
												  RowSelectorColCustomStyle + " " + getColWidth(RowSelectorColWidth)

#line default
#line hidden
#nullable disable
    );
    __builder.AddAttribute(14, "class", 
#nullable restore
#line 13 "DataGrid.razor"
																												   RowSelectorColCssClass

#line default
#line hidden
#nullable disable
    );
    __builder.AddAttribute(15, "b-dfelooq3vd");
    __builder.OpenElement(16, "label");
    __builder.AddAttribute(17, "class", "lbl-checkbox");
    __builder.AddAttribute(18, "b-dfelooq3vd");
    __builder.OpenElement(19, "input");
    __builder.AddAttribute(20, "class", "form-check-input");
    __builder.AddAttribute(21, "type", "checkbox");
    // The check-all box has no checked binding of its own. CheckAll replaces SelectedItems, and
    // the row boxes read that list on the next render.
    __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(22, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, 
#nullable restore
#line 14 "DataGrid.razor"
                                                          (eventArgs) => { CheckAll(eventArgs); }

#line default
#line hidden
#nullable disable
    ));
    __builder.AddAttribute(23, "b-dfelooq3vd");
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
#nullable restore
#line 18 "DataGrid.razor"
                    
		}
	

#line default
#line hidden
#nullable disable
#nullable restore
#line 20 "DataGrid.razor"
	     if (ShowRowNumber)
		{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(24, "th");
    __builder.AddAttribute(25, "scope", "col");
    __builder.AddAttribute(26, "style", 
#nullable restore
#line 22 "DataGrid.razor"
												  RowNumberColCustomStyle + " " + getColWidth(RowNumberColWidth)

#line default
#line hidden
#nullable disable
    );
    __builder.AddAttribute(27, "class", 
#nullable restore
#line 22 "DataGrid.razor"
																												  RowNumberCssClass

#line default
#line hidden
#nullable disable
    );
    __builder.AddAttribute(28, "b-dfelooq3vd");
    __builder.AddContent(29, 
#nullable restore
#line 22 "DataGrid.razor"
																																					  RowNumberTitle

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
#nullable restore
#line 23 "DataGrid.razor"
                    
		}
	

#line default
#line hidden
#nullable disable
#nullable restore
#line 25 "DataGrid.razor"
	     // GridColumns is rendered after the two fixed header cells. The cells in each templated
	     // row must follow the same order: selection, row number, then the template's own cells.
	     __builder.AddContent(30, GridColumns);

#line default
#line hidden
#nullable disable
#nullable restore
#line 26 "DataGrid.razor"
		          }
	else if (DataSource != null)
	{
		if (EnableRowSelection)
		{
    // This empty header cell sits above the checkbox cell of generated rows. Its sequence number
    // is placed above the others so no existing number is reused.
    __builder.AddMarkupContent(130, "<th scope=\"col\" b-dfelooq3vd></th>");
		}
		// _DataSourceColumn is filled by AutoDetectColumns during InitDataGrid. Under
		// ShowRowNumber it starts with "#", which sits above the row-number cell of generated
		// rows.
		foreach (string colName in _DataSourceColumn!)
		{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(31, "th");
    __builder.AddAttribute(32, "b-dfelooq3vd");
    __builder.AddContent(33, 
#nullable restore
#line 30 "DataGrid.razor"
         colName

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
#nullable restore
#line 31 "DataGrid.razor"
                             
		}
	

#line default
#line hidden
#nullable disable
	}
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(34, "\r\n\t\t");
    __builder.OpenElement(35, "tbody");
    __builder.AddAttribute(36, "class", "full-height-body");
    __builder.AddAttribute(37, "b-dfelooq3vd");
#nullable restore
#line 34 "DataGrid.razor"
     // IsModelEmpty is checked before DataSource, so the parent can force the message even when
     // items are present. The message cell spans _numberOfColumns; for example, three properties
     // plus row number plus selection give colspan 5.
     if (IsModelEmpty == true)
	{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(38, "tr");
    __builder.AddAttribute(39, "b-dfelooq3vd");
    __builder.OpenElement(40, "td");
    __builder.AddAttribute(41, "colspan", 
#nullable restore
#line 36 "DataGrid.razor"
                    _numberOfColumns

#line default
#line hidden
#nullable disable
    );
    __builder.AddAttribute(42, "b-dfelooq3vd");
    __builder.OpenElement(43, "div");
    __builder.AddAttribute(44, "style", "align-items: center;display: flex;justify-content: center;padding: 16px;");
    __builder.AddAttribute(45, "b-dfelooq3vd");
    __builder.AddContent(46, 
#nullable restore
#line 38 "DataGrid.razor"
                            EmptyModelText

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
#nullable restore
#line 39 "DataGrid.razor"
                    
	}
	else if (DataSource?.Count() > 0)
	{
		
#line default
#line hidden
#nullable disable
#nullable restore
#line 43 "DataGrid.razor"
		 if (RowTemplate != null)
		{
			
#line default
#line hidden
#nullable disable
#nullable restore
#line 45 "DataGrid.razor"
			 // Under ManualPageHandling the parent passes a single page already, so every item is
			 // rendered without slicing. Row numbers still add the page offset from CurrentPage
			 // and PageSize.
			 if (ManualPageHandling)
			{
				// The counter is a field that is reset before each loop, so numbering restarts on
				// every render instead of carrying on from the previous one.
				rowNumberCounter = 0;
				
#line default
#line hidden
#nullable disable
#nullable restore
#line 48 "DataGrid.razor"
				 foreach (var item in this.DataSource)
				{
					rowNumberCounter += 1;
					
#line default
#line hidden
#nullable disable
    __builder.OpenElement(47, "tr");
    // Each foreach iteration has its own item variable, so the click and double-click lambdas of
    // each row capture that row's item.
    __builder.AddAttribute(48, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 50 "DataGrid.razor"
                                     () => HandleRowClick(item)

#line default
#line hidden
#nullable disable
    ));
    __builder.AddAttribute(49, "ondblclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 50 "DataGrid.razor"
                                                                                      () => HandleRowDoubleClick(item)

#line default
#line hidden
#nullable disable
    ));
    __builder.AddAttribute(50, "b-dfelooq3vd");
#nullable restore
#line 51 "DataGrid.razor"
					 if (EnableRowSelection)
					{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(51, "td");
    __builder.AddAttribute(52, "b-dfelooq3vd");
    __builder.OpenElement(53, "label");
    __builder.AddAttribute(54, "class", "lbl-checkbox");
    __builder.AddAttribute(55, "b-dfelooq3vd");
#nullable restore
#line 55 "DataGrid.razor"
                       // The two branches differ only in the bare checked attribute, which marks
                       // the box as checked. Contains matches items through their default
                       // equality.
                       if (SelectedItems?.Contains(item) == true)
						{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(56, "input");
    __builder.AddAttribute(57, "class", "form-check-input");
    __builder.AddAttribute(58, "type", "checkbox");
    __builder.AddAttribute(59, "checked");
    __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(60, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, 
#nullable restore
#line 56 "DataGrid.razor"
                                                           (eventArgs) => { ItemChecked(eventArgs, item); }

#line default
#line hidden
#nullable disable
    ));
    __builder.AddAttribute(61, "b-dfelooq3vd");
    __builder.CloseElement();
#nullable restore
#line 56 "DataGrid.razor"
                                                                                                                             				}
						else
						{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(62, "input");
    __builder.AddAttribute(63, "class", "form-check-input");
    __builder.AddAttribute(64, "type", "checkbox");
    __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(65, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, 
#nullable restore
#line 59 "DataGrid.razor"
                                                           (eventArgs) => { ItemChecked(eventArgs, item); }

#line default
#line hidden
#nullable disable
    ));
    __builder.AddAttribute(66, "b-dfelooq3vd");
    __builder.CloseElement();
#nullable restore
#line 59 "DataGrid.razor"
                                                                                                                             				}

#line default
#line hidden
#nullable disable
    __builder.CloseElement();
    __builder.CloseElement();
#nullable restore
#line 60 "DataGrid.razor"
					}
		

#line default
#line hidden
#nullable disable
#nullable restore
#line 62 "DataGrid.razor"
					 if (ShowRowNumber)
					{


#line default
#line hidden
#nullable disable
    __builder.OpenElement(67, "td");
    __builder.AddAttribute(68, "b-dfelooq3vd");
    // For example, the 5th item on page 3 with PageSize 30 shows 5 + 2 * 30 = 65.
    __builder.AddContent(69, 
#nullable restore
#line 64 "DataGrid.razor"
               rowNumberCounter + ((CurrentPage - 1) * PageSize)

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
#nullable restore
#line 64 "DataGrid.razor"
                                                             				}

#line default
#line hidden
#nullable disable
    // RowTemplate must emit the data cells itself. They land after the selection and row-number
    // cells written above.
    __builder.AddContent(70, 
#nullable restore
#line 66 "DataGrid.razor"
					 RowTemplate(item)

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
#nullable restore
#line 67 "DataGrid.razor"
					 // An item that HandleRowClick has put in activeItems gets an extra row below
					 // it spanning every column. The same SubRowTemplate is rendered for each
					 // expanded item, since it takes no item.
					 if (SubDataAccordionMode && activeItems != null && activeItems.Contains(item))
					{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(71, "tr");
    __builder.AddAttribute(72, "b-dfelooq3vd");
    __builder.OpenElement(73, "td");
    __builder.AddAttribute(74, "colspan", 
#nullable restore
#line 69 "DataGrid.razor"
                       _numberOfColumns

#line default
#line hidden
#nullable disable
    );
    __builder.AddAttribute(75, "b-dfelooq3vd");
    __builder.AddContent(76, 
#nullable restore
#line 69 "DataGrid.razor"
                                              SubRowTemplate

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
    __builder.CloseElement();
#nullable restore
#line 70 "DataGrid.razor"
					}
				}

#line default
#line hidden
#nullable disable
#nullable restore
#line 71 "DataGrid.razor"
				 
			}
			else
			{
				rowNumberCounter = 0;
				
#line default
#line hidden
#nullable disable
#nullable restore
#line 75 "DataGrid.razor"
				 // Skip and Take cut the page out of the full list. For example, CurrentPage 2
				 // with PageSize 30 skips 30 items and shows items 31 to 60. A page past the end
				 // shows no rows.
				 foreach (var item in this.DataSource!.Skip((CurrentPage - 1) * PageSize).Take(PageSize))
				{
					rowNumberCounter += 1;
					
#line default
#line hidden
#nullable disable
    __builder.OpenElement(77, "tr");
    __builder.AddAttribute(78, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 77 "DataGrid.razor"
                                     () => HandleRowClick(item)

#line default
#line hidden
#nullable disable
    ));
    __builder.AddAttribute(79, "ondblclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 77 "DataGrid.razor"
                                                                                      () => HandleRowDoubleClick(item)

#line default
#line hidden
#nullable disable
    ));
    __builder.AddAttribute(80, "b-dfelooq3vd");
#nullable restore
#line 78 "DataGrid.razor"
					 if (EnableRowSelection)
					{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(81, "td");
    __builder.AddAttribute(82, "b-dfelooq3vd");
    __builder.OpenElement(83, "label");
    __builder.AddAttribute(84, "class", "lbl-checkbox");
    __builder.AddAttribute(85, "b-dfelooq3vd");
#nullable restore
#line 82 "DataGrid.razor"
                       if (SelectedItems?.Contains(item) == true)
						{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(86, "input");
    __builder.AddAttribute(87, "class", "form-check-input");
    __builder.AddAttribute(88, "type", "checkbox");
    __builder.AddAttribute(89, "checked");
    __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(90, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, 
#nullable restore
#line 83 "DataGrid.razor"
                                                           (eventArgs) => { ItemChecked(eventArgs, item); }

#line default
#line hidden
#nullable disable
    ));
    __builder.AddAttribute(91, "b-dfelooq3vd");
    __builder.CloseElement();
#nullable restore
#line 83 "DataGrid.razor"
                                                                                                                             				}
						else
						{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(92, "input");
    __builder.AddAttribute(93, "class", "form-check-input");
    __builder.AddAttribute(94, "type", "checkbox");
    __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(95, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, 
#nullable restore
#line 86 "DataGrid.razor"
                                                           (eventArgs) => { ItemChecked(eventArgs, item); }

#line default
#line hidden
#nullable disable
    ));
    __builder.AddAttribute(96, "b-dfelooq3vd");
    __builder.CloseElement();
#nullable restore
#line 86 "DataGrid.razor"
                                                                                                                             				}

#line default
#line hidden
#nullable disable
    __builder.CloseElement();
    __builder.CloseElement();
#nullable restore
#line 87 "DataGrid.razor"
					}
		

#line default
#line hidden
#nullable disable
#nullable restore
#line 89 "DataGrid.razor"
					 if (ShowRowNumber)
					{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(97, "td");
    __builder.AddAttribute(98, "b-dfelooq3vd");
    __builder.AddContent(99, 
#nullable restore
#line 91 "DataGrid.razor"
               rowNumberCounter + ((CurrentPage - 1) * PageSize)

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
#nullable restore
#line 91 "DataGrid.razor"
                                                             				}

#line default
#line hidden
#nullable disable
    __builder.AddContent(100, 
#nullable restore
#line 93 "DataGrid.razor"
					 RowTemplate(item)

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
#nullable restore
#line 94 "DataGrid.razor"
					// Same expansion rule as in the unsliced loop above.
					if (SubDataAccordionMode && activeItems != null && activeItems.Contains(item))
					{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(101, "tr");
    __builder.AddAttribute(102, "b-dfelooq3vd");
    __builder.OpenElement(103, "td");
    __builder.AddAttribute(104, "colspan", 
#nullable restore
#line 96 "DataGrid.razor"
                       _numberOfColumns

#line default
#line hidden
#nullable disable
    );
    __builder.AddAttribute(105, "b-dfelooq3vd");
    __builder.AddContent(106, 
#nullable restore
#line 96 "DataGrid.razor"
                                              SubRowTemplate

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
    __builder.CloseElement();
#nullable restore
#line 97 "DataGrid.razor"
					}
				}

#line default
#line hidden
#nullable disable
#nullable restore
#line 98 "DataGrid.razor"
				 
			}

#line default
#line hidden
#nullable disable
#nullable restore
#line 100 "DataGrid.razor"
			   
		}
		else
		{
			
#line default
#line hidden
#nullable disable
#nullable restore
#line 103 "DataGrid.razor"
			 rowNumberCounter = 0;
			
#line default
#line hidden
#nullable disable
#nullable restore
#line 104 "DataGrid.razor"
			 // Generated rows are sliced the same way, and their number is offset by the page start
			 // as in the templated rows.
			 foreach (var row in this._DataSourceRows!.Skip((CurrentPage - 1) * PageSize).Take(PageSize))
			{
				rowNumberCounter += 1;
				
#line default
#line hidden
#nullable disable
    // Generated rows get no click or double-click handlers. OnClickAtRow, OnDoubleClickAtRow and
    // the accordion sub-rows therefore apply only with a RowTemplate.
    __builder.OpenElement(107, "tr");
    __builder.AddAttribute(108, "b-dfelooq3vd");
#nullable restore
#line 106 "DataGrid.razor"
				 // AutoMakeRowsFromDataSource always sets cellContent. A null list here would give
				 // an empty row.
				 if (row.cellContent != null)
				{
					
#line default
#line hidden
#nullable disable
#nullable restore
#line 108 "DataGrid.razor"
					 if (EnableRowSelection)
					{

#line default
#line hidden
#nullable disable
    // The row's item sits at the same index in DataSource, since the rows are built from it in
    // order.
    var rowItem = this.DataSource!.ElementAt(this._DataSourceRows!.IndexOf(row));
    __builder.OpenElement(109, "td");
    __builder.AddAttribute(131, "b-dfelooq3vd");
    __builder.OpenElement(132, "label");
    __builder.AddAttribute(133, "class", "lbl-checkbox");
    __builder.AddAttribute(134, "b-dfelooq3vd");
    __builder.OpenElement(135, "input");
    __builder.AddAttribute(136, "class", "form-check-input");
    __builder.AddAttribute(137, "type", "checkbox");
    // Passing a bool lets the renderer write checked only when the value is true, instead of
    // choosing between two input branches as the templated rows do.
    __builder.AddAttribute(138, "checked", SelectedItems?.Contains(rowItem) == true);
    __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(139, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, (eventArgs) => { ItemChecked(eventArgs, rowItem); }));
    __builder.AddAttribute(140, "b-dfelooq3vd");
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
#nullable restore
#line 111 "DataGrid.razor"
					}
					
#line default
#line hidden
#nullable disable
#nullable restore
#line 112 "DataGrid.razor"
					 if (ShowRowNumber)
					{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(110, "td");
    __builder.AddAttribute(111, "b-dfelooq3vd");
    __builder.AddContent(112, 
#nullable restore
#line 114 "DataGrid.razor"
                 rowNumberCounter + ((CurrentPage - 1) * PageSize)

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
#nullable restore
#line 114 "DataGrid.razor"
                                               				}
					
#line default
#line hidden
#nullable disable
#nullable restore
#line 115 "DataGrid.razor"
					 // There is one cell per public property. These cells and the headers from
					 // AutoDetectColumns both walk TableItemType's public instance properties with
					 // the same binding flags, which keeps each cell under its header.
					 foreach (string cellVal in row.cellContent)
					{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(113, "td");
    __builder.AddAttribute(114, "b-dfelooq3vd");
    __builder.AddContent(115, 
#nullable restore
#line 117 "DataGrid.razor"
                cellVal

#line default
#line hidden
#nullable disable
    );
    __builder.CloseElement();
#nullable restore
#line 117 "DataGrid.razor"
                       				}
				}

#line default
#line hidden
#nullable disable
    __builder.CloseElement();
#nullable restore
#line 119 "DataGrid.razor"
			}

#line default
#line hidden
#nullable disable
#nullable restore
#line 120 "DataGrid.razor"
			
		}
	}
	else
	{
		// This branch is reached when DataSource is null or has no items and IsModelEmpty is
		// false. An empty list therefore shows PageSize skeleton rows rather than EmptyModelText.
		for (int i = 0; i < PageSize; i++)
		{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(116, "tr");
    __builder.AddAttribute(117, "b-dfelooq3vd");
#nullable restore
#line 125 "DataGrid.razor"
			 // Placeholder cells are drawn whenever the header has columns, from GridColumns or
			 // auto-detected. Otherwise the placeholder rows are empty.
			 if (GridColumns != null || DataSource != null)
			{
				// _numberOfColumns is the header's cell count, so the skeleton cells fill the same
				// width as the header.
				for (int x = 0; x < _numberOfColumns; x++)
				{

#line default
#line hidden
#nullable disable
    __builder.AddMarkupContent(118, "<td b-dfelooq3vd><div class=\"cell-skeleton-box\" b-dfelooq3vd></div></td>");
#nullable restore
#line 128 "DataGrid.razor"
				}
			}
			
#line default
#line hidden
#nullable disable
    __builder.CloseElement();
#nullable restore
#line 130 "DataGrid.razor"
		}
	}

#line default
#line hidden
#nullable disable
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(119, "\r\n\t<hr b-dfelooq3vd>");
    __builder.CloseElement();
#nullable restore
#line 135 "DataGrid.razor"
 // The footer sits outside the table wrapper and is drawn even when there are no rows.
 if (EnablePagination)
{

#line default
#line hidden
#nullable disable
    __builder.OpenElement(120, "div");
    __builder.AddAttribute(121, "class", "grid-footer");
    __builder.AddAttribute(122, "b-dfelooq3vd");
    __builder.OpenComponent<Modules.Ticket.Blazor.Shared.Components.DataGrid.DataPaginator>(123);
    // TotalRecords is either the parent's value or, when the parent leaves it at 0, the item count
    // taken in InitDataGrid.
    __builder.AddComponentParameter(124, "NumberOfRecords", 
#nullable restore
#line 139 "DataGrid.razor"
                                                 TotalRecords

#line default
#line hidden
#nullable disable
    );
    __builder.AddComponentParameter(125, "CurrentPage", 
#nullable restore
#line 140 "DataGrid.razor"
                                     CurrentPage

#line default
#line hidden
#nullable disable
    );
    __builder.AddComponentParameter(126, "BucketSize", 
#nullable restore
#line 141 "DataGrid.razor"
                                  PageSize

#line default
#line hidden
#nullable disable
    );
    // Page-size and page changes come back through OnBucketSizeChanged and HandlePageRequest. Each
    // stores the new value, then notifies the parent.
    __builder.AddComponentParameter(127, "BucketSizeChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, 
#nullable restore
#line 142 "DataGrid.razor"
                                                           OnBucketSizeChanged

#line default
#line hidden
#nullable disable
    ));
    __builder.AddComponentParameter(128, "OnPageRequested", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, 
#nullable restore
#line 143 "DataGrid.razor"
                                                                   HandlePageRequest

#line default
#line hidden
#nullable disable
    ));
    // En is passed to the paginator unchanged.
    __builder.AddComponentParameter(129, "En", 
#nullable restore
#line 144 "DataGrid.razor"
                       En

#line default
#line hidden
#nullable disable
    );
    __builder.CloseComponent();
    __builder.CloseElement();
#nullable restore
#line 146 "DataGrid.razor"
}

#line default
#line hidden
#nullable disable
		}
		#pragma warning restore 1998
/// <summary>
/// Extra CSS classes appended to the table element's class list.
/// </summary>
[Parameter] public string TableClass { get; set; } = string.Empty;
		[Parameter] public bool En { get; set; } = true;
		/// <summary>
		/// A CSS length used as the selection column's width through getColWidth. RowNumberColWidth
		/// works the same way for the row-number column.
		/// </summary>
		[Parameter] public string RowSelectorColWidth { get; set; } = "80px";
		[Parameter] public string RowSelectorColCustomStyle { get; set; } = "";
		[Parameter]	public string RowSelectorColCssClass { get; set; } = "";
		[Parameter] public string RowNumberColWidth { get; set; } = "80px";
		[Parameter] public string RowNumberColCustomStyle { get; set; } = "";
		[Parameter]	public string RowNumberCssClass { get; set; } = "";
		public string cascadingVal { get; set; } = "test cascading";
		[Parameter] public bool IsGridDataLoaded { get; set; } = true;
		/// <summary>
		/// Header cells, normally DataGridColumn components. When set, it also decides the column
		/// count through DetectColumnCount.
		/// </summary>
		[Parameter] public RenderFragment? GridColumns { get; set; }
		/// <summary>
		/// Content for each item's row. When it is null, InitDataGrid builds string rows from each
		/// item's properties instead.
		/// </summary>
		[Parameter] public RenderFragment<TableItemType>? RowTemplate { get; set; }
		/// <summary>
		/// Content of the expansion row under each item in activeItems. It receives no item.
		/// </summary>
		[Parameter] public RenderFragment? SubRowTemplate { get; set; }
		/// <summary>
		/// Text shown in a single spanning cell when IsModelEmpty is true.
		/// </summary>
		[Parameter] public string EmptyModelText { get; set; } = " داده ای برای نمایش وجود ندارد";
		[Parameter] public string RowNumberTitle { get; set; } = "#";
		/// <summary>
		/// The items to show. A non-null value arriving in SetParametersAsync rebuilds the columns
		/// and rows, and also TotalRecords when the parent does not pass it in the same set.
		/// </summary>
		[Parameter] public IEnumerable<TableItemType>? DataSource { get; set; }
		private IEnumerable<TableItemType>? _filteredDataSource { get; set; }
		/// <summary>
		/// Auto-detected header names, one per public property, with "#" first under ShowRowNumber.
		/// </summary>
		private List<string>? _DataSourceColumn { get; set; }
		/// <summary>
		/// One entry per DataSource item, in the same order, holding the property values as
		/// strings. It is built only when RowTemplate is null.
		/// </summary>
		private List<GridRow>? _DataSourceRows { get; set; }
		/// <summary>
		/// When true, the body shows EmptyModelText whatever DataSource holds.
		/// </summary>
		[Parameter] public bool IsModelEmpty { get; set; }
		[Parameter] public bool ShowRowNumber { get; set; }
		[Parameter] public bool EnablePagination { get; set; } = true;
		/// <summary>
		/// Record count given to the paginator. A value of 0 means InitDataGrid counts DataSource
		/// instead.
		/// </summary>
		[Parameter] public long TotalRecords { get; set; }
		[Parameter] public bool ActionMenuHandledByUser { get; set; } = true;
		[Parameter] public bool EnableRowSelection { get; set; }
		/// <summary>
		/// True when the parent pages the data itself, so DataSource holds a single page. Only
		/// RowTemplate rows honour it; generated rows are always sliced by CurrentPage and
		/// PageSize.
		/// </summary>
		[Parameter] public bool ManualPageHandling { get; set; }
		/// <summary>
		/// Rows per page, and also the number of skeleton rows. OnBucketSizeChanged overwrites it.
		/// </summary>
		[Parameter] public int PageSize { get; set; } = 30;
		/// <summary>
		/// Page number counted from 1; page 1 gives a row offset of 0.
		/// </summary>
		[Parameter] public int CurrentPage { get; set; } = 1;
		[Parameter] public bool SubDataAccordionMode { get; set; }
		/// <summary>
		/// Receives the SelectedItems list itself after each checkbox change, so the parent holds
		/// the same list the grid keeps changing.
		/// </summary>
		[Parameter]
		public EventCallback<List<TableItemType>?> OnRowSelectionChange { get; set; }
		/// <summary>
		/// Receives the page size and the newly requested page number.
		/// </summary>
		[Parameter]
		public EventCallback<(int pageSize, int pageNumber)> OnPageRequested { get; set; }
		[Parameter]
		public EventCallback<TableItemType> OnDoubleClickAtRow { get; set; }
		[Parameter]
		public EventCallback<TableItemType?> OnClickAtRow { get; set; }
		/// <summary>
		/// Receives the new page size together with the unchanged current page.
		/// </summary>
		[Parameter]
		public EventCallback<(int pageSize, int pageNumber)> OnPageSizeChanged { get; set; }
		/// <summary>
		/// Not a parameter. ItemChecked and CheckAll build it, and the row checkboxes read it. It
		/// stays null until the first selection.
		/// </summary>
		public List<TableItemType>? SelectedItems { get; set; }
		/// <summary>
		/// Items whose sub-row is open, toggled by HandleRowClick. It stays null until the first
		/// click in accordion mode.
		/// </summary>
		List<TableItemType>? activeItems;
		bool displaySubdata;
		/// <summary>
		/// Wraps a CSS length in a width rule; for example, "80px" gives "width:80px;".
		/// </summary>
		private string getColWidth(string style)
		{
			return "width:" + style + ";";
		}

		/// <summary>
		/// Position of the current row within the rendered page. It is reset and incremented only
		/// during render.
		/// </summary>
		private int rowNumberCounter;
		/// <summary>
		/// Cell count per row, used for the colspan of full-width rows and the number of skeleton
		/// cells. InitDataGrid sets it.
		/// </summary>
		private int _numberOfColumns;
		private int _colNumebrs;
		/// <summary>
		/// Runs GridColumns into a throwaway RenderTreeBuilder and counts the DataGridColumn
		/// component frames it emits. It then adds one each for the selection and row-number
		/// columns; for example, four columns with both options give 6. Columns that are not
		/// DataGridColumn, or that sit inside another component's child content, produce no counted
		/// frame.
		/// </summary>
		private int DetectColumnCount()
		{
			int columnCount = 0;
			if (GridColumns != null)
			{
				// The temporary builder only collects frames; nothing from it reaches the page.
				RenderTreeBuilder tempBuilder = new RenderTreeBuilder();
				GridColumns?.Invoke(tempBuilder);
				var frames = tempBuilder.GetFrames();
				var result = frames.Array
				   .GroupBy(x => x.FrameType)
				   .Select(x => new { Number = x.Count(), Type = x.Key }).ToList();
				foreach (var frame in frames.Array)
				{
					if (frame.FrameType == RenderTreeFrameType.Component)
						if (frame.ComponentType == typeof(DataGridColumn))
						{
							columnCount++;
						}
				}
			}
			if (EnableRowSelection)
			{
				columnCount++;
			}
			if (ShowRowNumber)
			{
				columnCount++;
			}
			return columnCount;
		}
		/// <summary>
		/// Builds header names from TableItemType's public instance properties and sets
		/// _numberOfColumns to the list's count; for example, three properties with ShowRowNumber
		/// give 4. Any exception is written to the console and swallowed, which leaves the list
		/// partly filled and _numberOfColumns unchanged.
		/// </summary>
		private async Task AutoDetectColumns()
		{
			try
			{
				this._DataSourceColumn = new List<string>();
				if (ShowRowNumber)
				{
					this._DataSourceColumn.Add("#");
				}
				foreach (var prop in typeof(TableItemType).GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					var propName	= prop.Name;
					// When a property carries more than one DisplayName attribute, only the first
					// one found is used.
					var attrs		= prop.GetCustomAttributes(typeof(DisplayNameAttribute), true);
					if(attrs.Length > 0)
					{
						this._DataSourceColumn.Add(((DisplayNameAttribute)attrs[0]).DisplayName);
					}
					else
					{
						this._DataSourceColumn.Add(propName);
					}
				}
				this._numberOfColumns = this._DataSourceColumn.Count;
			}
			catch (Exception e)
			{
				Console.WriteLine("DataGrid->AutoDetectColumns Exception:" + e.Message);
			}
		}

		/// <summary>
		/// Adds or removes one item in SelectedItems according to the checkbox value, then passes
		/// the list to OnRowSelectionChange. A null value changes nothing and sends nothing. Add
		/// does not look for an existing copy, and Remove takes out only the first match.
		/// </summary>
		private async Task ItemChecked(ChangeEventArgs eventArgs, TableItemType item)
		{
			if (eventArgs.Value != null)
			{
				// The value is cast straight to bool, which is the value a checkbox change event
				// carries.
				if ((bool)eventArgs.Value) //Checked
				{
					if (this.SelectedItems == null)
						this.SelectedItems = new List<TableItemType>();
					this.SelectedItems.Add(item);
				}
				else //Unchecked
				{
					if (this.SelectedItems?.Count() > 0)
						this.SelectedItems.Remove(item);
				}
				await this.OnRowSelectionChange.InvokeAsync(this.SelectedItems);
			}
		}
		/// <summary>
		/// Replaces SelectedItems with a new list. When checked, the list holds every DataSource
		/// item, including items on other pages; when unchecked, it is empty. Because the parent
		/// receives a new list, a reference it kept from an earlier call no longer changes.
		/// </summary>
		private async Task CheckAll(ChangeEventArgs eventArgs)
		{
			if (eventArgs.Value != null)
			{
				bool isChecked = (bool)eventArgs.Value;
				this.SelectedItems = new List<TableItemType>();
				if (isChecked)
				{
					if (this.DataSource != null)
						this.SelectedItems = this.DataSource.ToList();
				}
				else
				{
					this.SelectedItems.Clear();
				}
				await this.OnRowSelectionChange.InvokeAsync(this.SelectedItems);
			}
		}
		/// <summary>
		/// Stores the page the paginator asked for and reports it together with the page size.
		/// CurrentPage is a parameter, so a parent that passes its own CurrentPage replaces this
		/// value on its next render.
		/// </summary>
		private async Task HandlePageRequest(int requestedPage)
		{
			this.CurrentPage = requestedPage;
			await this.OnPageRequested.InvokeAsync((this.PageSize, this.CurrentPage));
		}
		/// <summary>
		/// Stores the new size and reports it with the unchanged CurrentPage. For example, changing
		/// from 30 to 50 on page 3 reports (50, 3). The page is not reset, so in sliced mode the
		/// rows shown become items 101 to 150.
		/// </summary>
		public async Task OnBucketSizeChanged(int size)
		{
			this.PageSize = size;
			await this.OnPageSizeChanged.InvokeAsync((this.PageSize, this.CurrentPage));
		}

		/// <summary>
		/// In accordion mode, toggles the item in activeItems so its sub-row opens or closes, then
		/// requests a render. The click is reported to OnClickAtRow in every mode.
		/// </summary>
		private async Task HandleRowClick(TableItemType? item)
		{
			if (this.SubDataAccordionMode)
			{
				if (this.activeItems == null)
					this.activeItems = new List<TableItemType>();
				if (this.activeItems.Contains(item!))
				{
					this.activeItems.Remove(item!);
				}
				else
				{
					this.activeItems.Add(item!);
				}
				StateHasChanged();
			}
			await this.OnClickAtRow.InvokeAsync(item);
		}
		private void ShowSubData()
		{

		}
		/// <summary>
		/// Only forwards the item; selection and expansion are left untouched.
		/// </summary>
		private async Task HandleRowDoubleClick(TableItemType item)
		{
			await this.OnDoubleClickAtRow.InvokeAsync(item);
		}
		/// <summary>
		/// Prepares state from the current parameters. It fills TotalRecords from the item count
		/// when the parent left it at 0, builds the header names and column count, and builds
		/// string rows when there is no RowTemplate. Each run creates new lists, so running it
		/// again on the same parameters gives the same state.
		/// </summary>
		private async Task InitDataGrid()
		{
			if (this.DataSource != null)
			{
				// For example, a DataSource of 12 items with no TotalRecords gives 12, while an
				// empty one leaves 0.
				if (this.TotalRecords == 0)
				{
					if (this.DataSource.Count() > 0)
					{
						this.TotalRecords = this.DataSource.Count();
					}
				}
				this._filteredDataSource = this.DataSource;
			}
			// Order matters here. AutoDetectColumns sets _numberOfColumns first. With GridColumns,
			// DetectColumnCount then replaces it with the DataGridColumn components plus the
			// selection and row-number columns; without, the auto-detected headers (row number
			// included) gain the selection column.
			await this.AutoDetectColumns();
			this._numberOfColumns = GridColumns != null ? DetectColumnCount() : this._numberOfColumns + (EnableRowSelection ? 1 : 0);
			// RowTemplate rows render straight from DataSource, so the string rows are built only
			// when there is no template.
			if (this.RowTemplate == null)
				await this.AutoMakeRowsFromDataSource();
		}
		/// <summary>
		/// Turns each DataSource item into a GridRow of ToString values, one per public instance
		/// property, keeping the items' order so each row's index equals its item's index. With a
		/// null DataSource the loop throws, the catch writes the message to the console, and
		/// _DataSourceRows stays an empty list.
		/// </summary>
		private async Task AutoMakeRowsFromDataSource()
		{
			try
			{
				this._DataSourceRows = new List<GridRow>();
				foreach (var item in this.DataSource!)
				{
					GridRow row = new GridRow();
					row.cellContent = new List<string>();
					foreach (var prop in typeof(TableItemType).GetProperties(BindingFlags.Public | BindingFlags.Instance))
					{
						// A property whose value or ToString result is null gives an empty cell, so
						// each row has one cell per property header. The row number is not part of
						// the row; the render adds it under ShowRowNumber.
						var cellValue = prop?.GetValue(item)?.ToString() ?? string.Empty;
						if (cellValue != null)
						{
							row.cellContent.Add(cellValue);
						}
					}

					this._DataSourceRows.Add(row!);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("DataGrid->AutoDetectColumns Exception:" + e.Message);
			}
		}

		/// <summary>
		/// Runs the first build. It runs inside the first base.SetParametersAsync call, so when a
		/// DataSource is present, SetParametersAsync builds again right after.
		/// </summary>
		protected override async Task OnInitializedAsync()
		{
			await InitDataGrid();
		}

		/// <summary>
		/// Reads DataSource from the incoming set before base applies it, so the grid rebuilds only
		/// when this set carries a non-null DataSource. Changing only ShowRowNumber,
		/// EnableRowSelection or RowTemplate does not rebuild the headers or rows.
		/// </summary>
		public override async Task SetParametersAsync(ParameterView parameters)
		{
			var CanInit = false;
			if (parameters.TryGetValue<IEnumerable<TableItemType>? >(nameof(DataSource), out var value))
			{
				if (value != null)
				{
					CanInit = true;
					// A TotalRecords the parent does not pass with the new DataSource is counted
					// again from it instead of keeping the earlier count.
					if (!parameters.TryGetValue<long>(nameof(TotalRecords), out _))
						this.TotalRecords = 0;
				}
			}
			// Base applies the values and, on the first call, runs OnInitializedAsync.
			// InitDataGrid must come after this so that it reads the new parameters.
			await base.SetParametersAsync(parameters);
			if (CanInit)
			{
				await InitDataGrid();
			}
		}
	}
}
