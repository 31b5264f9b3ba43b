/*
 * Collects the WFMLayer children of a grid whose Tag equals "Layer", in child order, and exposes
 * them as Layers; Initialize throws ArgumentException when none match, so Layers is never set to
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Panels
{
    public class LayerParser
    {
        public LayerParser()
        {
        }

        public void Initialize(Grid layoutRoot)
        {
            var layers = layoutRoot.Children.Where(c => (c is WFMLayer) && ((WFMLayer)c).Tag.Equals("Layer")).Select(c => (WFMLayer)c).ToList();
            EnsureAtLeastOneLayer(layers);
            Layers = layers;
        }

        private void EnsureAtLeastOneLayer(List<WFMLayer> layers)
        {
            if(layers.Count == 0)
            {
                throw new ArgumentException("No layers found in layout root grid");
            }
        }

        public IList<WFMLayer> Layers {get; private set;}

    }
}
