/*
 * Slide object kinds; TEXT2D is an alias that shares TEXT's value.
 */
namespace GalleNia {
    enum SlideTemplateObjects {
        TEXT, TEXT3D, IMAGE, VIDEO, CUBE, TEXT2D = TEXT
    }
}
