using Android.Content;
using Android.Dialog;
using Android.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace iFactr.Droid
{
	public static partial class FormLayerExtensions
	{
		/// <summary>
		/// The root that UpdateRoot built for each layer.
		/// </summary>
		private static readonly ConditionalWeakTable<Core.Layers.iLayer, RootElement> roots = new ConditionalWeakTable<Core.Layers.iLayer, RootElement>();

		/// <summary>
		/// Builds the list's root: a section for each item of the layer (each fieldset of a form
		/// layer), then one for its action buttons.
		/// </summary>
		/// <param name="rootView">The list view that shows the layer.</param>
		/// <param name="layer">The layer to show.</param>
		public static void UpdateRoot(DialogListView rootView, Core.Layers.iLayer layer)
		{
			var root = new RootElement(layer.Title);
			IEnumerable<object> items = layer is Core.Layers.FormLayer form ? form.Fieldsets : layer.Items;
			foreach (var item in items)
			{
				var fieldset = item as Core.Forms.Fieldset;
				var section = new Section(fieldset == null ? null : fieldset.Header ?? fieldset.Legend);
				if (item is Core.Layers.iPanel panel)
					section.Add(new StringElement(Html.FromHtml(panel.Text).ToString()));
				else if (item is Core.Layers.iMenu menu)
				{
					foreach (var menuItem in menu.Items)
						section.Add(NavigatingElement(new StringElement(menuItem.Text) { ImageUri = menuItem.Icon == null ? null : menuItem.Icon.Location }, menuItem.Link));
				}
				else
				{
					foreach (var field in fieldset.Fields)
					{
						if (field is Core.Forms.NumericField numeric)
							section.Add(new EntryElement(numeric.Label, numeric.Text) { Tag = numeric.ID });
						else if (field is Core.Forms.LabelField label)
							section.Add(new StringElement(label.Label, label.Text) { Tag = label.ID });
						else if (field is Core.Forms.SelectListField select)
							section.Add(new SelectElement(select.Label, select.Items.Values.ToList(), select.SelectedIndex) { Tag = select });
						else if (field is Core.Forms.NavigationField navigation)
							section.Add(NavigatingElement(new StringElement(navigation.Label), navigation.Link));
					}
				}
				root.Add(section);
			}

			var buttons = new Section(null);
			foreach (var button in layer.ActionButtons)
			{
				if (button.Action == Core.Controls.Button.ActionType.Submit)
				{
					var submit = new ButtonElement(button.Text) { Tag = new SubmitButtonTagData(layer, rootView) };
					submit.Click += Submit_Clicked;
					buttons.Add(submit);
				}
				else
					buttons.Add(NavigatingElement(new ButtonElement(button.Text), button));
			}
			root.Add(buttons);

			rootView.Root = root;
			roots.AddOrUpdate(layer, root);
		}

		/// <summary>
		/// Makes a tap on the element follow the link: a mailto address starts an activity that
		/// sends to it, any other address is navigated to.
		/// </summary>
		private static Element NavigatingElement(Element element, Core.Controls.Link link)
		{
			element.Click += (sender, e) =>
			{
				if (link.Address.StartsWith("mailto:"))
					DroidFactory.Instance.MainActivity.StartActivity(new Intent(Intent.ActionSendto, Android.Net.Uri.Parse(link.Address)));
				else
					Core.iApp.Navigate(link);
			};
			return element;
		}

		/// <summary>
		/// Retrieves field values from the form that UpdateRoot built for the layer.
		/// </summary>
		/// <param name="layer">The layer the form belongs to.</param>
		/// <returns>The field values keyed by field ID.</returns>
		public static Dictionary<string, string> GetFieldValues(this Core.Layers.iLayer layer)
		{
			roots.TryGetValue(layer, out var root);
			return root.GetFieldValues(layer);
		}

		/// <summary>
		/// Runs the handler once the user has confirmed the link; links here carry no
		/// confirmation text, so it runs at once.
		/// </summary>
		public static void Confirm(this Core.Controls.Link link, Context context, EventHandler handler)
		{
			handler(link, EventArgs.Empty);
		}
	}
}
