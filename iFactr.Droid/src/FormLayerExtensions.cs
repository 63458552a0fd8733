using Android.App;
using Android.Content;
using Android.Dialog;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Linq;

namespace iFactr.Droid
{
	/// <summary>
	/// Extension methods for iLayers.
	/// </summary>
	public static partial class FormLayerExtensions
	{
		/// <summary>
		/// Creates a native form.
		/// </summary>
		/// <param name="layer">The layer to create the form for.</param>
		/// <param name="context">The context for which the view is created.</param>
		/// <returns>The list view that displays the layer.</returns>
		public static DialogListView GetControl(this Core.Layers.iLayer layer, Context context)
		{
			Color cacheColor;
			// A default-constructed colour and Transparent both count as no background, giving a
			// transparent list.
			if (layer.LayerStyle.LayerBackgroundColor == new Core.Styles.Style.Color() || layer.LayerStyle.LayerBackgroundColor == Core.Styles.Style.Color.Transparent)
				cacheColor = Color.Transparent;
			else
				cacheColor = Color.Argb(layer.LayerStyle.LayerBackgroundColor.A, layer.LayerStyle.LayerBackgroundColor.R, layer.LayerStyle.LayerBackgroundColor.G, layer.LayerStyle.LayerBackgroundColor.B);

			DialogListView rootView = new DialogListView(context)
			{
				CacheColorHint = cacheColor,
				LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
				DescendantFocusability = DescendantFocusability.AfterDescendants,
				Divider = new ColorDrawable(new Color(0x2F2F2F00)),
				DividerHeight = 2
			};

			UpdateRoot(rootView, layer);

			Drawable drawable = null;
			if (!string.IsNullOrWhiteSpace(layer.LayerStyle.LayerDynamicMasterImage.FileName))
			{
				var filename = layer.LayerStyle.LayerDynamicMasterImage.FileName.ToLower();

				// A nine-patch "bg.9.png" is looked up as the drawable resource "bg", since
				// resource names omit the ".9.png" suffix.
				if (filename.EndsWith(".9.png"))
					filename = filename.Substring(0, filename.Length - 6);
				else if (filename.Contains('.'))
					filename = filename.Substring(0, filename.LastIndexOf('.'));

				int idbyname = context.Resources.GetIdentifier(filename, "drawable", context.PackageName);
				// GetIdentifier returns 0 when no such drawable exists; the view then falls back
				// to the background colour.
				if (idbyname != 0)
				{
					drawable = context.Resources.GetDrawable(idbyname);
				}
			}

			if (drawable == null)
				rootView.SetBackgroundColor(cacheColor);
			else
				rootView.SetBackgroundDrawable(drawable);

			// CacheColorHint is set again after the background has been applied, so the list keeps
			// using the layer colour while scrolling.
			rootView.CacheColorHint = cacheColor;
			return rootView;
		}

		/// <summary>
		/// Holds the form layer and its view for a submit button.
		/// </summary>
		public class SubmitButtonTagData : Java.Lang.Object
		{
			public SubmitButtonTagData(Core.Layers.iLayer formLayer, DialogListView dialogListView)
			{
				FormLayer = formLayer;
				DialogListView = dialogListView;
			}

			public Core.Layers.iLayer FormLayer { get; private set; }
			public DialogListView DialogListView { get; private set; }
		}

		private static void Submit_Clicked(object sender, EventArgs ev)
		{
			if (DroidFactory.Instance.IsBusy)
				return;

			var tagData = (sender as ButtonElement).Tag as SubmitButtonTagData;
			if (tagData == null)
				return;

			var submitButton = (from b in tagData.FormLayer.ActionButtons where b.Action == Core.Controls.Button.ActionType.Submit select b).FirstOrDefault();
			if (submitButton == null)
				return;

			var imm = (InputMethodManager)tagData.DialogListView.Context.GetSystemService(Context.InputMethodService);
			// The soft keyboard is hidden before submitting so it does not stay over a dialog or
			// the next screen.
			imm.HideSoftInputFromWindow(tagData.DialogListView.WindowToken, 0);

			switch (submitButton.Action)
			{
				// Custom actions are not submitted from here.
				case Core.Controls.Button.ActionType.Custom:
					break;
				default:
					SubmitFormData(tagData.DialogListView.Context, tagData.FormLayer, submitButton);
					break;
			}
		}

		/// <summary>
		/// Submits data from a Form layer using the supplied link.
		/// </summary>
		/// <param name="context">The context used to show dialogs.</param>
		/// <param name="formLayer">The layer whose field values are submitted.</param>
		/// <param name="link">The link to navigate to with the field values.</param>
		public static void SubmitFormData(Context context, Core.Layers.iLayer formLayer, Core.Controls.Link link)
		{
			// Form submission needs a target address; a missing link or address throws rather than
			// submitting nowhere.
			if (link == null || link.Address == null)
				throw new System.Exception("Null form actions are not supported by iFactr.");

			var parameters = formLayer.GetFieldValues();

			formLayer.Validate(parameters);

			if (formLayer.IsValid)
			{
				link.Confirm(context, (ob, ex) =>
				{
					if (link.RevSetting == Core.Controls.Link.Rev.PopToRoot)
						DroidFactory.Instance.ClearHistory = true;

					Core.iApp.SetNavigationContext(formLayer.NavContext);

					// IsBusy is raised before navigating so Submit_Clicked ignores further taps
					// while navigation is in progress.
					DroidFactory.Instance.IsBusy = true;

					// The link is cloned so merging form values into Parameters does not alter the
					// layer's own link; on a shared key the form value wins.
					var l = (Core.Controls.Link)link.Clone();

					if (l.Parameters == null)
					{
						l.Parameters = parameters;
					}
					else
					{
						foreach (var key in parameters.Keys)
							l.Parameters[key] = parameters[key];
					}

					Core.iApp.Navigate(l);
				});
			}
			else
			{
				// Broken rules of every field are flattened into one newline-separated message for
				// a single dialog.
				var errors = from error in formLayer.ValidationErrors
							 from fieldError in error.Value.BrokenRulesPerField
							 select fieldError;

				(new AlertDialog.Builder(DroidFactory.Instance.MainActivity))
				.SetTitle("Error")
				.SetMessage(errors.Aggregate(string.Empty, (s, s1) => s + (s1 + "\n")).Trim())
				.SetPositiveButton("OK", (o, e) => { })
				.Show();

				// Validation failed, so busy is cleared here to let the user correct the fields
				// and submit again.
				DroidFactory.Instance.IsBusy = false;
			}
		}

		/// <summary>
		/// Retrieves field values from a native iFactr.Forms layer.
		/// </summary>
		/// <param name="rootElement">The root element holding the form's sections.</param>
		/// <param name="sender">The layer the form belongs to.</param>
		/// <returns>The field values keyed by field ID.</returns>
		private static Dictionary<string, string> GetFieldValues(this RootElement rootElement, object sender)
		{
			var layer = (Core.Layers.iLayer)sender;
			// Field values start from a copy of the layer's action parameters, so fields override
			// those defaults.
			var parameters = new Dictionary<string, string>(layer.ActionParameters);
			var sections = rootElement.ToList();

			foreach (var elem in (from section in sections
								  from element in section
								  where element.Tag is string
								  select element))
			{
				// Plain fields are keyed by their string tag; a tag repeated across sections or
				// matching an action parameter overwrites the earlier value.
				parameters[elem.Tag.ToString()] = elem.Summary();
			}

			foreach (var elem in (from section in sections
								  from element in section
								  where element.Tag is Core.Forms.SelectListField
								  select element))
			{
				var f = (Core.Forms.SelectListField)((Core.Forms.SelectListField)elem.Tag).Clone();
				f.SelectedValue = elem.Summary();

				// A select list yields two entries, the selected key under "<ID>.Key" and the
				// shown value under the ID itself; the field is cloned so setting SelectedValue
				// leaves the tagged field unchanged.
				parameters[f.ID + ".Key"] = f.SelectedKey;
				parameters[f.ID] = f.SelectedValue;
			}

			return parameters;
		}
	}
}
