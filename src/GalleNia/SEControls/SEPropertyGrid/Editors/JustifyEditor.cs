/*
 * Edits a text justification property with four square toggle buttons for left, center, right and
 * bullet. The property holds the int value of a GeneralTool.Justify member. setColor keeps the
 * buttons acting as one exclusive group: it clears all four pushed states and then pushes the one
 * matching the value. Each button's click handler updates the buttons and writes the matching
 * Justify value to the object. refreshValue re-reads the object and calls setColor again.
 */
using System;
using SEForms.Forms;
using System.Drawing;
using System.Windows.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class JustifyEditor : BaseEditor
    {
        public const int ID = 13;
        private SELabel _name = new SELabel();
        private SEPushButton _left = new SEPushButton();
        private SEPushButton _center = new SEPushButton();
        private SEPushButton _right = new SEPushButton();
        private SEPushButton _bullet = new SEPushButton();

        public JustifyEditor(GalleNia.SEControls.SEPropertyGrid.SEPropertyItem item)
            : base(item)
        {
            // Every button is square so the four image buttons line up as equal tiles.
            _left.SquareButton = true;
            _right.SquareButton = true;
            _center.SquareButton = true;
            _bullet.SquareButton = true;

            _name.Text = item.DisplayName + ":";
            _left.Image = Properties.Resources.left_text;
            _center.Image = Properties.Resources.center_text;
            _right.Image = Properties.Resources.right_text;
            _bullet.Image = Properties.Resources.bullet_text;

            _left.Clicked += new EventHandler(_left_Click);
            _center.Clicked += new EventHandler(_center_Click);
            _right.Clicked += new EventHandler(_right_Click);
            _bullet.Clicked += new EventHandler(_bullet_Click);

            
            // The current value decides which button starts pushed before any click is possible.
            int value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);

            setColor(value);

            Add(_name);
            Add(_left);
            Add(_center);
            Add(_right);
            Add(_bullet);
        }

        /// <summary>
        /// Clears all four pushed states first so only one stays pushed. A value matching none of
        /// the four Justify members leaves every button unpushed.
        /// </summary>
        private void setColor(int v)
        {
            _left.Pushed = false;
            _center.Pushed = false;
            _right.Pushed = false;
            _bullet.Pushed = false;

            if (v == (int)GeneralTool.Justify.CENTER)
                _center.Pushed = true;
            if (v == (int)GeneralTool.Justify.LEFT)
                _left.Pushed = true;
            if (v == (int)GeneralTool.Justify.RIGHT)
                _right.Pushed = true;
            if (v == (int)GeneralTool.Justify.BULLET)
                _bullet.Pushed = true;
        }

        /// <summary>
        /// Each click handler updates the pushed buttons before storing the value, so the buttons
        /// show the new choice even while the object is being set.
        /// </summary>
        private void _right_Click(object sender, EventArgs e)
        {
            int v = (int)GeneralTool.Justify.RIGHT;
            setColor(v);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, v);
        }

        private void _center_Click(object sender, EventArgs e)
        {
            int v = (int)GeneralTool.Justify.CENTER;
            setColor(v);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, v);
        }

        private void _left_Click(object sender, EventArgs e)
        {
            int v = (int)GeneralTool.Justify.LEFT;
            setColor(v);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, v);
        }

        private void _bullet_Click(object sender, EventArgs e)
        {
            int v = (int)GeneralTool.Justify.BULLET;
            setColor(v);
            SEAttributeReflection.SetValue(_item.Object, _item.Name, v);
        }

        public override void refreshValue()
        {
            int value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
            setColor(value);
        }

        /// <summary>
        /// Each button is dx(30) wide, placed at offsets 0, 35, 70 and 105, which leaves a dx(5)
        /// gap between neighbours.
        /// </summary>
        public override void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            // The row is taller (30) than single-line editors to fit the 25-high buttons with a
            // 2-unit top margin.
            Size = new Size(Size.Width, dy(30));
            _name.Location = new Point(x1, dy(5));
            _name.Size = new Size(w1, dy(25));

            _left.Size = new Size(dx(30), dy(25));
            _center.Size = new Size(dx(30), dy(25));
            _right.Size = new Size(dx(30), dy(25));
            _bullet.Size = new Size(dx(30), dy(25));

            _left.Location = new Point(x2, dy(2));

            _center.Location = new Point(x2 + dx(35), dy(2));
            _right.Location = new Point(x2 + dx(70), dy(2));
            _bullet.Location = new Point(x2 + dx(105), dy(2));

        }
    }
}
