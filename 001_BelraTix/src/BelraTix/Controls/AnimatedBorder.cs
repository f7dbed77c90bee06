/*
 * Content control whose template is expected to supply a Rectangle named PART_Rectangle. The
 * border is drawn from three dependency properties: the brush, one thickness value and a dash
 * pattern.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace BelraTix.Controls
{
    [TemplatePart(Name = "PART_Rectangle", Type = typeof(Rectangle))]
    public class AnimatedBorder : ContentControl
    {
        private DoubleAnimation _dashOffsetAnimation;

        /// <summary>
        /// Registered without metadata, so the value is null until a brush is set.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty =
            DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(AnimatedBorder));

        /// <summary>
        /// A single double that hides the inherited Thickness-typed property, so one width covers
        /// every side; when unset it is 0.
        /// </summary>
        public static readonly DependencyProperty BorderThicknessProperty =
          DependencyProperty.Register("BorderThickness", typeof(double), typeof(AnimatedBorder));

        /// <summary>
        /// The default pattern of 4 on and 4 off counts in stroke widths when bound to a Shape's
        /// StrokeDashArray, so a thickness of 2 gives 8-unit dashes and 8-unit gaps.
        /// </summary>
        public static readonly DependencyProperty StrokeDashArrayProperty =
          DependencyProperty.Register("StrokeDashArray", typeof(DoubleCollection),
            typeof(AnimatedBorder), new PropertyMetadata(new DoubleCollection(new double[] { 4, 4 })));

        /// <summary>
        /// Il brush dei bordi.
        /// </summary>
        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        /// <summary>
        /// Lo spessore dei bordi.
        /// </summary>
        public double BorderThickness
        {
            get { return (double)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        /// <summary>
        /// La forma del tratteggio utilizzato.
        /// </summary>
        public DoubleCollection StrokeDashArray
        {
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }
    }
}
