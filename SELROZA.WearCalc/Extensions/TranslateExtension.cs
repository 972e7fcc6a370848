/*
 * Three XAML markup extensions. Two look up a resource key through the Translator or
 * TranslatorWearCalc singleton and wrap the text in a binding to itself; the third returns the
 * configured app version string.
 */
using System;
using SELROZA.WearCalc.Translations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Extensions
{
    /// <summary>
    /// {i18n:Translate Key}: binds the target to the Translator's text for Key.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension<BindingBase>
    {
        /// <summary>
        /// ContentProperty makes this the unnamed argument, so the key can follow the extension's
        /// name directly.
        /// </summary>
        public string Text { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            // The lookup runs once, when the XAML loads, and the path "." binds to that fixed
            // string, so changing Translator.ci later does not retranslate views already built.
            return new Binding(".", source: Translator.Instance.Translate(Text));
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            // The XAML loader may call the untyped interface; this forwards to the typed method.
            return ProvideValue(serviceProvider);
        }
    }

    /// <summary>
    /// {i18n:TranslateWearCalc Key}: binds the target to the TranslatorWearCalc's text for Key.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateWearCalcExtension : IMarkupExtension<BindingBase>
    {
        public string Text { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding(".", source: TranslatorWearCalc.Instance.Translate(Text));
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }

    /// <summary>
    /// {i18n:AppVersion}: the app's version text.
    /// </summary>
    public class AppVersionExtension : IMarkupExtension<string>
    {
        public string ProvideValue(IServiceProvider serviceProvider)
        {
            return Configuration.AppConfig.Instance.AppVersion;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
