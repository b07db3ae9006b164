// Stands in for the Android process that hosts a Xamarin app: Robolectric with one launched Activity, serving
// the JNI calls of stubs/Mono.Android by reflection over stdin and stdout, and calling back into C# the same way.
package com.velvavan.host;

import static java.nio.charset.StandardCharsets.UTF_8;

import android.app.Activity;
import java.io.*;
import java.lang.invoke.MethodType;
import java.lang.reflect.*;
import java.util.*;
import java.util.concurrent.*;
import org.junit.Test;
import org.junit.runner.JUnitCore;
import org.junit.runner.Result;
import org.junit.runner.RunWith;
import org.robolectric.Robolectric;
import org.robolectric.RobolectricTestRunner;
import org.robolectric.annotation.Config;
import org.robolectric.annotation.GraphicsMode;
import org.robolectric.shadow.api.Shadow;
import org.robolectric.shadows.ShadowActivity;

@RunWith(RobolectricTestRunner.class)
@Config(sdk = 34, manifest = Config.NONE)
@GraphicsMode(GraphicsMode.Mode.LEGACY)
public class Host {
    private static final String[] END = {};
    private final PrintStream out = new PrintStream(new FileOutputStream(FileDescriptor.out), false, UTF_8);
    private final BlockingQueue<String[]> requests = new LinkedBlockingQueue<>();
    private final Map<String, BlockingQueue<String[]>> waiting = new ConcurrentHashMap<>();
    private final ThreadLocal<String> conversation = new ThreadLocal<>();
    private final ThreadLocal<BlockingQueue<String[]>> inbox = ThreadLocal.withInitial(LinkedBlockingQueue::new);
    private final Map<Object, Long> ids = new IdentityHashMap<>();
    private final Map<Long, Object> objects = new HashMap<>();

    public static void main(String[] args) {
        System.setOut(System.err);
        Result result = JUnitCore.runClasses(Host.class);
        result.getFailures().forEach(failure -> System.err.println(failure.getTrace()));
        System.exit(result.wasSuccessful() ? 0 : 1);
    }

    // Robolectric's record of what an Activity started for result, for the C# tests.
    public static String startedForResult(Object activity) {
        ShadowActivity.IntentForResult started = ((ShadowActivity) Shadow.extract(activity)).getNextStartedActivityForResult();
        return started.intent.getAction() + " " + started.intent.getType() + " " + started.requestCode;
    }

    @Test
    public void serve() throws Exception {
        write("ready\t" + ref(Robolectric.buildActivity(Activity.class).setup().get()));
        Thread reader = new Thread(this::read);
        reader.setDaemon(true);
        reader.start();
        for (String[] m; (m = requests.take()) != END; ) {
            conversation.set(m[0]);
            serve(m);
        }
    }

    private void read() {
        try (BufferedReader in = new BufferedReader(new InputStreamReader(System.in, UTF_8))) {
            for (String line; (line = in.readLine()) != null; ) {
                String[] m = line.split("\t", -1);
                waiting.getOrDefault(m[0], requests).add(m);
            }
        } catch (IOException e) {
            e.printStackTrace();
        }
        requests.add(END);
    }

    private void write(String line) {
        synchronized (out) {
            out.print(line + "\n");
            out.flush();
        }
    }

    private String send(String... fields) throws InterruptedException {
        String cid = conversation.get() != null ? conversation.get() : "j" + Thread.currentThread().getId();
        BlockingQueue<String[]> box = inbox.get();
        BlockingQueue<String[]> outer = waiting.put(cid, box);
        try {
            write(cid + "\t" + String.join("\t", fields));
            while (true) {
                String[] m = box.take();
                if (m[1].equals("=")) {
                    return m[2];
                }
                if (m[1].equals("!")) {
                    throw new RuntimeException(m[2] + ": " + text(m[3]));
                }
                serve(m);
            }
        } finally {
            if (outer == null) {
                waiting.remove(cid);
            }
        }
    }

    private void serve(String[] m) {
        String reply;
        try {
            reply = "=\t" + handle(m[1], Arrays.copyOfRange(m, 2, m.length));
        } catch (Throwable e) {
            Throwable error = e instanceof InvocationTargetException ? e.getCause() : e;
            reply = "!\t" + error.getClass().getName() + "\t" + encode(error.getMessage());
        }
        write(m[0] + "\t" + reply);
    }

    private String handle(String op, String[] a) throws Exception {
        ClassLoader loader = getClass().getClassLoader();
        switch (op) {
            case "find":
                return ref(Class.forName(a[0].replace('/', '.'), false, loader));
            case "method":
                return ref(member((Class<?>) get(a[0]), a[1], a[2]));
            case "call":
                return call((Executable) get(a[0]), get(a[1]), Arrays.copyOfRange(a, 2, a.length));
            case "class":
                return ref(get(a[0]).getClass());
            case "instanceof":
                return ((Class<?>) get(a[1])).isInstance(get(a[0])) ? "z1" : "z0";
            case "classes":
                List<String> names = new ArrayList<>();
                for (Class<?> c = get(a[0]).getClass(); c != null; c = c.getSuperclass()) {
                    names.add(c.getName().replace('.', '/'));
                }
                return encode(String.join(" ", names));
            case "string":
                return ref(text(a[0]));
            case "text":
                return encode(String.valueOf(get(a[0])));
            case "proxy":
                Class<?>[] types = new Class<?>[a.length];
                for (int i = 0; i < a.length; i++) {
                    types[i] = Class.forName(a[i].replace('/', '.'), false, loader);
                }
                return ref(Proxy.newProxyInstance(loader, types, (proxy, method, args) -> {
                    if (method.getDeclaringClass() == Object.class) {
                        String name = method.getName();
                        return name.equals("equals") ? (Object) (proxy == args[0])
                                : name.equals("hashCode") ? (Object) System.identityHashCode(proxy) : "C# " + Arrays.toString(a);
                    }
                    List<String> fields = new ArrayList<>(List.of("cb", ref(proxy), method.getName(), signature(method)));
                    for (int i = 0; args != null && i < args.length; i++) {
                        fields.add(token(args[i], method.getParameterTypes()[i]));
                    }
                    return value(send(fields.toArray(new String[0])));
                }));
            case "stream":
                return ref(new ByteArrayOutputStream() {
                    @Override
                    public void flush() throws IOException {
                        stream(this, "write", "s" + Base64.getEncoder().encodeToString(toByteArray()));
                        reset();
                    }

                    @Override
                    public void close() throws IOException {
                        flush();
                        stream(this, "close", "n");
                    }
                });
            default:
                throw new IllegalArgumentException("Unknown request: " + op);
        }
    }

    private void stream(OutputStream stream, String name, String arg) throws IOException {
        try {
            send("cb", ref(stream), name, "", arg);
        } catch (InterruptedException | RuntimeException e) {
            throw new IOException(e);
        }
    }

    private static Executable member(Class<?> c, String name, String signature) throws NoSuchMethodException {
        for (Executable e : name.equals("<init>") ? c.getDeclaredConstructors() : c.getMethods()) {
            if ((name.equals("<init>") || e.getName().equals(name)) && signature(e).equals(signature)) {
                e.trySetAccessible();
                return e;
            }
        }
        throw new NoSuchMethodException(c.getName() + "." + name + signature);
    }

    private static String signature(Executable e) {
        Class<?> returns = e instanceof Method ? ((Method) e).getReturnType() : void.class;
        return MethodType.methodType(returns, e.getParameterTypes()).toMethodDescriptorString();
    }

    private String call(Executable member, Object target, String[] a) throws Exception {
        Object[] args = Arrays.stream(a).map(this::value).toArray();
        if (member instanceof Constructor) {
            return ref(((Constructor<?>) member).newInstance(args));
        }
        Method method = (Method) member;
        Object result = method.invoke(Modifier.isStatic(method.getModifiers()) ? null : target, args);
        return token(result, method.getReturnType());
    }

    private String token(Object value, Class<?> type) {
        return type == int.class ? "i" + value : type == boolean.class ? ((Boolean) value ? "z1" : "z0") : type == void.class ? "n" : ref(value);
    }

    private Object value(String token) {
        char kind = token.charAt(0);
        return kind == 'i' ? (Object) Integer.valueOf(token.substring(1)) : kind == 'z' ? (Object) token.equals("z1") : kind == 's' ? text(token) : get(token);
    }

    private String ref(Object o) {
        if (o == null) {
            return "n";
        }
        synchronized (ids) {
            Long id = ids.computeIfAbsent(o, k -> (long) ids.size() + 1);
            objects.put(id, o);
            return "h" + id;
        }
    }

    private Object get(String token) {
        synchronized (ids) {
            return token.equals("n") ? null : objects.get(Long.valueOf(token.substring(1)));
        }
    }

    private static String text(String token) {
        return new String(Base64.getDecoder().decode(token.substring(1)), UTF_8);
    }

    private static String encode(String text) {
        return "s" + Base64.getEncoder().encodeToString(String.valueOf(text).getBytes(UTF_8));
    }
}
