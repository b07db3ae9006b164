package com.velvavan.android.scissors;

import static org.junit.Assert.*;

import android.app.Activity;
import android.content.Intent;
import android.graphics.Bitmap;
import android.graphics.BitmapFactory;
import android.graphics.Color;
import android.net.Uri;
import java.io.ByteArrayOutputStream;
import java.io.File;
import java.io.FileOutputStream;
import java.nio.file.Files;
import org.junit.Before;
import org.junit.Test;
import org.junit.runner.RunWith;
import org.robolectric.Robolectric;
import org.robolectric.RobolectricTestRunner;
import org.robolectric.annotation.Config;
import org.robolectric.annotation.GraphicsMode;
import org.robolectric.shadow.api.Shadow;
import org.robolectric.shadows.ShadowActivity;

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

    private static Bitmap bands(int width, int height, boolean sideBySide) {
        int[] colors = new int[width * height];
        int[] band = {Color.RED, Color.GREEN, Color.BLUE};
        for (int i = 0; i < colors.length; i++) {
            colors[i] = band[sideBySide ? i % width * 3 / width : i / width * 3 / height];
        }
        return Bitmap.createBitmap(colors, width, height, Bitmap.Config.ARGB_8888);
    }

    private static void assertGreenCrop(Bitmap crop, int width, int height) {
        assertEquals(width, crop.getWidth());
        assertEquals(height, crop.getHeight());
        for (int[] p : new int[][] {{0, 0}, {width - 1, height - 1}, {width / 2, height / 2}}) {
            assertEquals(Color.GREEN, crop.getPixel(p[0], p[1]));
        }
    }

    @Test
    public void cropCoversAndCentresAWideImageInsidePadding() {
        cropView.setPadding(10, 5, 10, 5);
        cropView.layout(0, 0, 120, 110);
        assertEquals(100, cropView.getViewportWidth());
        assertEquals(100, cropView.getViewportHeight());
        cropView.setImageBitmap(bands(300, 100, true));
        assertGreenCrop(cropView.crop(), 100, 100);
    }

    @Test
    public void cropCoversAndCentresATallImage() {
        cropView.layout(0, 0, 50, 50);
        cropView.setImageBitmap(bands(100, 300, false));
        assertGreenCrop(cropView.crop(), 50, 50);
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
    }

    @Test
    public void qualityMustBeFromZeroTo100() {
        CropViewExtensions.CropRequest request = cropView.extensions().crop();
        request.quality(0).quality(100);
        assertThrows(IllegalArgumentException.class, () -> request.quality(-1));
        assertThrows(IllegalArgumentException.class, () -> request.quality(101));
    }

    @Test
    public void intoWritesTheCropAndClosesTheStreamOnlyWhenAsked() throws Exception {
        cropView.layout(0, 0, 40, 20);
        cropView.setImageBitmap(bands(90, 90, true));
        File file = File.createTempFile("crop", ".png");
        cropView.extensions().crop().format(Bitmap.CompressFormat.PNG).quality(90).into(file).get();
        assertEquals((byte) 0x89, Files.readAllBytes(file.toPath())[0]);
        assertEquals(40, BitmapFactory.decodeFile(file.getPath()).getWidth());

        FileOutputStream out = new FileOutputStream(file);
        cropView.extensions().crop().into(out, false).get();
        assertTrue(out.getChannel().isOpen());
        assertEquals((byte) 0xD8, Files.readAllBytes(file.toPath())[1]);
        cropView.extensions().crop().into(out, true).get();
        assertFalse(out.getChannel().isOpen());
    }

    @Test
    public void usingHandsTheModelAndViewToTheLoader() {
        Object[] seen = new Object[2];
        cropView.extensions().using((model, view) -> {
            seen[0] = model;
            seen[1] = view;
        }).load("model");
        assertArrayEquals(new Object[] {"model", cropView}, seen);
    }

    @Test
    public void defaultLoaderReadsFilesPathsAndUris() throws Exception {
        File file = File.createTempFile("image", ".png");
        try (FileOutputStream out = new FileOutputStream(file)) {
            bands(12, 8, true).compress(Bitmap.CompressFormat.PNG, 100, out);
        }
        for (Object model : new Object[] {file, file.getPath(), Uri.fromFile(file)}) {
            cropView.setImageBitmap(null);
            cropView.extensions().load(model);
            assertEquals(8, cropView.getImageBitmap().getHeight());
        }
        assertThrows(IllegalArgumentException.class, () -> cropView.extensions().load(42));
    }

    @Test
    public void pickUsingStartsTheImagePickerForResult() {
        cropView.extensions().pickUsing(activity, 7);
        ShadowActivity.IntentForResult started = ((ShadowActivity) Shadow.extract(activity)).getNextStartedActivityForResult();
        assertEquals(Intent.ACTION_GET_CONTENT, started.intent.getAction());
        assertEquals("image/*", started.intent.getType());
        assertEquals(7, started.requestCode);
    }
}
