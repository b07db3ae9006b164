package com.velvavan.android.scissors;

import static org.junit.Assert.assertArrayEquals;
import static org.junit.Assert.assertEquals;
import static org.junit.Assert.assertFalse;
import static org.junit.Assert.assertNull;
import static org.junit.Assert.assertSame;
import static org.junit.Assert.assertThrows;
import static org.junit.Assert.assertTrue;

import android.app.Activity;
import android.content.Intent;
import android.graphics.Bitmap;
import android.graphics.BitmapFactory;
import android.graphics.Color;
import android.net.Uri;
import android.widget.ImageView;
import java.io.ByteArrayOutputStream;
import java.io.File;
import java.io.FileOutputStream;
import java.io.OutputStream;
import java.nio.file.Files;
import java.util.Arrays;
import org.junit.Before;
import org.junit.Test;
import org.junit.runner.RunWith;
import org.robolectric.Robolectric;
import org.robolectric.RobolectricTestRunner;
import org.robolectric.annotation.Config;
import org.robolectric.annotation.GraphicsMode;
import org.robolectric.shadow.api.Shadow;
import org.robolectric.shadows.ShadowActivity;
import org.robolectric.shadows.ShadowActivity.IntentForResult;

@RunWith(RobolectricTestRunner.class)
@Config(sdk = 34)
@GraphicsMode(GraphicsMode.Mode.LEGACY)
public class CropViewTest {
    private Activity activity;
    private CropView cropView;

    @Before
    public void setUp() {
        activity = Robolectric.buildActivity(Activity.class).setup().get();
        cropView = new CropView(activity, null);
    }

    private static Bitmap bands(int width, int height, boolean vertical) {
        int[] colors = new int[width * height];
        int[] band = {Color.RED, Color.GREEN, Color.BLUE};
        for (int y = 0; y < height; y++) {
            for (int x = 0; x < width; x++) {
                colors[y * width + x] = band[vertical ? x * 3 / width : y * 3 / height];
            }
        }
        return Bitmap.createBitmap(colors, width, height, Bitmap.Config.ARGB_8888);
    }

    private File pngFile(Bitmap bitmap) throws Exception {
        File file = File.createTempFile("scissors", ".png");
        try (OutputStream out = new FileOutputStream(file)) {
            bitmap.compress(Bitmap.CompressFormat.PNG, 100, out);
        }
        return file;
    }

    private void assertAllGreen(Bitmap bitmap) {
        int w = bitmap.getWidth() - 1;
        int h = bitmap.getHeight() - 1;
        for (int[] p : new int[][] {{0, 0}, {w, 0}, {0, h}, {w, h}, {w / 2, h / 2}}) {
            assertEquals(Arrays.toString(p), Color.GREEN, bitmap.getPixel(p[0], p[1]));
        }
    }

    @Test
    public void viewportIsTheContentAreaInsidePadding() {
        CropView view = new CropView(activity);
        view.setPadding(10, 5, 10, 5);
        view.layout(0, 0, 120, 80);
        assertEquals(100, view.getViewportWidth());
        assertEquals(70, view.getViewportHeight());
        assertEquals(ImageView.ScaleType.CENTER_CROP, view.getScaleType());
    }

    @Test
    public void cropCoversAndCentresAWideImage() {
        cropView.layout(0, 0, 100, 100);
        Bitmap image = bands(300, 100, true);
        cropView.setImageBitmap(image);
        assertSame(image, cropView.getImageBitmap());
        Bitmap crop = cropView.crop();
        assertEquals(100, crop.getWidth());
        assertEquals(100, crop.getHeight());
        assertAllGreen(crop);
    }

    @Test
    public void cropCoversAndCentresATallImage() {
        cropView.layout(0, 0, 50, 50);
        cropView.setImageBitmap(bands(100, 300, false));
        Bitmap crop = cropView.crop();
        assertEquals(50, crop.getWidth());
        assertEquals(50, crop.getHeight());
        assertAllGreen(crop);
    }

    @Test
    public void nothingToCropWithoutImageOrLayout() {
        assertNull(cropView.getImageBitmap());
        cropView.layout(0, 0, 100, 100);
        assertNull(cropView.crop());
        assertThrows(IllegalStateException.class, () -> cropView.extensions().crop().into(new ByteArrayOutputStream(), true));

        CropView unlaid = new CropView(activity);
        unlaid.setImageBitmap(bands(30, 30, true));
        assertNull(unlaid.crop());
        assertThrows(IllegalStateException.class, () -> unlaid.extensions().crop().into(new File("unused")));
    }

    @Test
    public void qualityMustBeFromZeroTo100() {
        CropViewExtensions.CropRequest request = cropView.extensions().crop();
        assertSame(request, request.quality(0).quality(100));
        assertThrows(IllegalArgumentException.class, () -> request.quality(-1));
        assertThrows(IllegalArgumentException.class, () -> request.quality(101));
    }

    @Test
    public void intoFileWritesTheCropInTheChosenFormat() throws Exception {
        cropView.layout(0, 0, 40, 20);
        cropView.setImageBitmap(bands(90, 90, true));
        File file = File.createTempFile("crop", ".png");
        cropView.extensions().crop().format(Bitmap.CompressFormat.PNG).quality(90).into(file).get();
        byte[] head = Arrays.copyOf(Files.readAllBytes(file.toPath()), 4);
        assertArrayEquals(new byte[] {(byte) 0x89, 'P', 'N', 'G'}, head);
        Bitmap written = BitmapFactory.decodeFile(file.getPath());
        assertEquals(40, written.getWidth());
        assertEquals(20, written.getHeight());
    }

    static class Recording extends ByteArrayOutputStream {
        boolean closed;

        @Override
        public void close() {
            closed = true;
        }
    }

    @Test
    public void intoStreamWritesAJpegAndClosesOnlyWhenAsked() throws Exception {
        cropView.layout(0, 0, 30, 30);
        cropView.setImageBitmap(bands(60, 60, true));
        Recording kept = new Recording();
        cropView.extensions().crop().into(kept, false).get();
        assertFalse(kept.closed);
        byte[] bytes = kept.toByteArray();
        assertEquals((byte) 0xFF, bytes[0]);
        assertEquals((byte) 0xD8, bytes[1]);

        Recording closed = new Recording();
        cropView.extensions().crop().into(closed, true).get();
        assertTrue(closed.closed);
    }

    @Test
    public void usingHandsTheModelAndViewToTheLoader() {
        Object[] seen = new Object[2];
        BitmapLoader loader = (model, view) -> {
            seen[0] = model;
            seen[1] = view;
        };
        cropView.extensions().using(loader).load("model");
        assertArrayEquals(new Object[] {"model", cropView}, seen);
    }

    @Test
    public void defaultLoaderReadsFilesPathsAndUris() throws Exception {
        File file = pngFile(bands(12, 8, true));
        for (Object model : new Object[] {file, file.getPath(), Uri.fromFile(file)}) {
            cropView.setImageBitmap(null);
            cropView.extensions().load(model);
            assertEquals(12, cropView.getImageBitmap().getWidth());
            assertEquals(8, cropView.getImageBitmap().getHeight());
        }
        assertThrows(IllegalArgumentException.class, () -> cropView.extensions().load(42));
    }

    @Test
    public void pickUsingStartsTheImagePickerForResult() {
        cropView.extensions().pickUsing(activity, 7);
        ShadowActivity shadow = Shadow.extract(activity);
        IntentForResult started = shadow.getNextStartedActivityForResult();
        assertEquals(Intent.ACTION_GET_CONTENT, started.intent.getAction());
        assertEquals("image/*", started.intent.getType());
        assertEquals(7, started.requestCode);
    }
}
