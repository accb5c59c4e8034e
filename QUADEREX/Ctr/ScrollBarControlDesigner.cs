/*
 * Sets the design-time handles for a control. When its AutoSize property is true, it can be moved
 * and resized only from the top and bottom edges; otherwise it can be resized from all four sides.
 * Components without an AutoSize property keep the base rules.
 */
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace QUADEREX.Ctr
{
    class ScrollbarControlDesigner : ControlDesigner
    {
        public override System.Windows.Forms.Design.SelectionRules SelectionRules
        {
            get
            {
                SelectionRules selectionRules = base.SelectionRules;
                // Looked up by name through TypeDescriptor, so this works for any component
                // exposing AutoSize; the result is null when there is no such property.
                PropertyDescriptor autoSizeProp = TypeDescriptor.GetProperties(this.Component)["AutoSize"];
                if (autoSizeProp != null)
                {
                    // The cast assumes a Boolean AutoSize property; any other type throws here.
                    bool autoSize = (bool)autoSizeProp.GetValue(this.Component);
                    if (autoSize)//判断Control的AutoSize属性值是否为true
                    {
                        //如果AutoSize属性值为true，则设置经上下拖动后，只允许改变高度
                        selectionRules =
                            SelectionRules.Moveable |
                            SelectionRules.Visible |
                            SelectionRules.TopSizeable |
                            SelectionRules.BottomSizeable;
                    }
                    else
                    {
                        //如果AutoSize属性值为false，则设置经上下左右拖动后，均可改变控件的大小。
                        selectionRules =
                           SelectionRules.Moveable |
                           SelectionRules.Visible |
                           SelectionRules.TopSizeable |
                           SelectionRules.BottomSizeable |
                           SelectionRules.LeftSizeable |
                           SelectionRules.RightSizeable;
                    }
                }
                return selectionRules;
            }
        }

    }
}
